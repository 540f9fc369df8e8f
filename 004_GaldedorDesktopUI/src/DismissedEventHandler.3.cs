/*
 * Delegate signature for handlers that receive a sender and plain EventArgs.
 */
using System;

namespace Galdedor.DesktopUI
{
    public delegate void DismissedEventHandler(object sender, EventArgs e);
}
