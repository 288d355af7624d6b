/*
 * Raises a collection-changed event handler by handler: one whose target is a DispatcherObject
 * bound to another thread is queued at DataBind priority and runs later on that thread, any other
 * runs at once on the caller's thread.
 */
using System.Windows.Threading;

namespace System.Collections.Specialized
{
  public static class NotifyCollectionChangedEventHandlerExtensions
  {
    public static void CheckInvoke(this NotifyCollectionChangedEventHandler sourceEventHandler, object source, NotifyCollectionChangedEventArgs e)
    {
      if (sourceEventHandler == null) return;

      Delegate[] delegates = sourceEventHandler.GetInvocationList();
      foreach (NotifyCollectionChangedEventHandler handler in delegates)
      {
        DispatcherObject dispatcherObject = handler.Target as DispatcherObject;
        if (dispatcherObject != null && !dispatcherObject.CheckAccess()) dispatcherObject.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, handler, source, e);
        else handler(source, e);
      }
    }
  }
}
