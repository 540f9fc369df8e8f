/*
 * Declares a void event-handler delegate taking a sender and plain EventArgs.
 */
using System;

namespace Galdedor.DesktopUI
{
    public delegate void DismissedEventHandler(object sender, EventArgs e);
}
