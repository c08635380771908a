/*
 * Declares the handler signature for events carrying ColumnsCreationEventArgs with a sender.
 */
using MjLib.EtcClass;

namespace MjWpfControls
{
    public delegate void CustomizeColumnsCollectionEventHandler(object source, ColumnsCreationEventArgs e);
}
