/*
 * Raises a property-changed event handler by handler, queuing each one whose target is a
 * DispatcherObject owned by another thread onto its dispatcher at DataBind priority and calling
 * the rest directly; each call gets a fresh PropertyChangedEventArgs.
 */
using System.Windows.Threading;

namespace System.ComponentModel
{
  public static class PropertyChangedEventHandlerExtensions
  {
    public static void CheckInvoke(this PropertyChangedEventHandler sourceEventHandler, object source, string propertyName)
    {
      if (sourceEventHandler == null) return;

      Delegate[] delegates = sourceEventHandler.GetInvocationList();
      foreach (PropertyChangedEventHandler handler in delegates)
      {
        DispatcherObject dispatcherObject = handler.Target as DispatcherObject;
        if (dispatcherObject != null && !dispatcherObject.CheckAccess()) dispatcherObject.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, handler, source, new PropertyChangedEventArgs(propertyName));
        else handler(source, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
