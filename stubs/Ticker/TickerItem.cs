// Replacement for the ticker library's item (Ticker), which no registry serves: one entry of the
// scrolling line, an image or a title, with an optional link and a summary shown as its tooltip.
using System;
using System.Drawing;

namespace Ticker
{
    public class TickerItem
    {
        public Image Image { get; set; }

        public string Title { get; set; }

        public string Summary { get; set; }

        public Uri Link { get; set; }
    }
}
