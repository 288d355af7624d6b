using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using ExtensionMethods;

namespace Core.ApplicationReporting
{
  public static class ApplicationLog
  {
    private const string _logExtension = ".log";

    private static XmlDocument _applicationLog = new XmlDocument();
    private static XmlElement _root = null;
    private static string _applicationLogName = "DiagnosticLog";
    private static Boolean _dataToWrite = false;
    private static DirectoryInfo _logDirectory;

    static ApplicationLog()
    {
      _root = _applicationLog.AddChildElement("EventLog");
      _root.SetAttribute("DateOpened", DateTime.Now.ToString(CultureInfo.InvariantCulture));

      _applicationLogName = System.Windows.Forms.Application.ProductName.Replace(".", String.Empty) + _applicationLogName;
    }

    public static DirectoryInfo LogDirectory
    {
      get
      {
        if (_logDirectory == null)
        {
          String folderPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

          if (String.IsNullOrEmpty(folderPath))
          {
            folderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);

            // go up a notch to find the the "Desktop" for the General folder level.
            folderPath = Path.Combine(directoryInfo.Parent.FullName, "Desktop");
          }

          String consolidatedPath = Path.Combine(folderPath, String.Format(CultureInfo.InvariantCulture, "{0} Diagnostic Logs", System.Windows.Forms.Application.ProductName));

          _logDirectory = new DirectoryInfo(consolidatedPath);
        }

        if (!_logDirectory.Exists)
        {
          _logDirectory.Create();
          _logDirectory.Refresh();
        }

        _logDirectory.Attributes = FileAttributes.Normal;
        return _logDirectory;
      }
    }

    private static string NextReportPath
    {
      get
      {
        string candidateFileName = String.Format(CultureInfo.InvariantCulture, "{0}{1}", _applicationLogName, NextReportNumber());
        candidateFileName = Path.ChangeExtension(candidateFileName, _logExtension);

        return Path.Combine(LogDirectory.FullName, candidateFileName);
      }
    }

    public static void CommitLog()
    {
      // This is not technically safe for a client with multiple windows. But it should be at least a shutdown critical section.
      _applicationLog.EnterLock(() =>
      {
if(_dataToWrite)
{
        _applicationLog.Save(NextReportPath);

        // empty out the in memory log to reduce resources and insure there is not duplicate items in the report.
        _dataToWrite = false;

        _applicationLog = new XmlDocument();
        _root = _applicationLog.AddChildElement("EventLog");
        _root.SetAttribute("DateOpened", DateTime.Now.ToString(CultureInfo.InvariantCulture));
      }
      }
      );
    }

    public static void RecordException(Exception exception)
    {
      _dataToWrite = true;
      XmlElement exceptionElement = CreateElement("Exception");
      exceptionElement.AddAttribute("Application", System.Windows.Forms.Application.ProductName);

      if (Assembly.GetEntryAssembly() != null)
      {
        exceptionElement.AddAttribute("AssemblyVersion", Assembly.GetEntryAssembly().GetName().Version.ToString());
        exceptionElement.AddAttribute("FileVersion", FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion);
      }

      RecordException(exception, exceptionElement);
    }

    public static string ViewCurrentLog()
    {
      if(_dataToWrite)
      {
      using (StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture))
      {
        XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter);
        _applicationLog.WriteContentTo(xmlTextWriter);

        xmlTextWriter.Flush();

        return stringWriter.ToString();
      }
      }
      return String.Empty;
    }

    public static void WriteComment(string format, params object[] args)
    {
      WriteComment(String.Format(CultureInfo.InvariantCulture, format, args));
    }

    public static void WriteComment(string message)
    {
      _dataToWrite = true;
      _root.AddChildElement("Event", message);

#if DEBUG
      if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debug.WriteLine(message);
#endif
    }

    public static void WriteSpecificEvent(string title, string message)
    {
      _dataToWrite = true;
      _root.AddChildElement(title, message);

#if DEBUG
      if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debug.WriteLine(message);
#endif
    }

    internal static void RecordFirstChanceException(Exception exception)
    {
      _dataToWrite = true;
      XmlElement exceptionElement = CreateElement("FirstChanceException");

      RecordException(exception, exceptionElement);
    }

    private static XmlElement CreateElement(string name)
    {
      _dataToWrite = true;
      XmlElement xmlElement = _applicationLog.CreateElement(name);

      _root.AppendChild(xmlElement);
      return xmlElement;
    }

    private static int NextReportNumber()
    {
      int result = 1;

      foreach (FileInfo fileInfo in LogDirectory.GetFiles("*" + _logExtension))
      {
        String fileNameWithoutExtension = fileInfo.Name.Replace(_applicationLogName, String.Empty);
        fileNameWithoutExtension = fileNameWithoutExtension.Replace(_logExtension, String.Empty);

        Double fileNumber = 0;
        if(Double.TryParse(fileNameWithoutExtension, out fileNumber))
        {
          int intValue = Convert.ToInt32(fileNumber);
          if (result <= intValue) result = intValue + 1;
        }
      }
      return result;
    }

    // Recursive method to walk through InnerExceptions until they are all captured.
    private static void RecordException(Exception exception, XmlElement exceptionElement)
    {
      if (exception != null)
      {
        exceptionElement.AddAttribute("Type", exception.GetType().ToString());
        exceptionElement.AddAttribute("Message", exception.Message);
        exceptionElement.AddChildElement("Source", exception.Source);

        if (exception.TargetSite != null)
        {
          if (exception.TargetSite.DeclaringType != null) exceptionElement.AddChildElement("Class", exception.TargetSite.DeclaringType.FullName);
          exceptionElement.AddChildElement("Method", exception.TargetSite.Name);
        }

        exceptionElement.AddChildElement("Stack Trace", exception.StackTrace);

        if (exception.InnerException != null)
        {
          XmlElement innerExceptionElement = exceptionElement.AddChildElement("InnerException");
          RecordException(exception.InnerException, innerExceptionElement);
        }
      }
    }
  }
}
