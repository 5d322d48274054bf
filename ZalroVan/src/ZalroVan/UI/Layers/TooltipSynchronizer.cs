using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ZalroVan.UI.Layers
{
    /// <summary>
    /// One tooltip at the mouse for all map layers. Each layer shows its content with its
    /// z-index and gets a ticket back; the content of the topmost layer is shown (the newest on
    /// a tie), and closing a ticket shows the next one. Used on the screen thread only.
    /// </summary>
    internal class TooltipSynchronizer
    {
        private class Ticket
        {
            public int ZIndex;
            public object Content;
            public Style Style;
        }

        private static TooltipSynchronizer _instance;

        private readonly List<Ticket> _tickets = new List<Ticket>();
        private ToolTip _toolTip;
        private Ticket _shownTicket;

        public static TooltipSynchronizer Instance => _instance ?? (_instance = new TooltipSynchronizer());

        public object ShowTooltip(int zIndex, object content, Style style)
        {
            var ticket = new Ticket { ZIndex = zIndex, Content = content, Style = style };
            _tickets.Add(ticket);
            Update();
            return ticket;
        }

        public void CloseTooltip(object ticket)
        {
            if (_tickets.Remove(ticket as Ticket))
                Update();
        }

        private void Update()
        {
            // Tickets are kept in arrival order, so the last of the highest z-index is the newest.
            var top = _tickets.LastOrDefault(t => t.ZIndex == _tickets.Max(x => x.ZIndex));
            if (top == _shownTicket)
                return;

            if (_toolTip != null)
            {
                // The content is released, so it can be shown by a new tooltip later.
                _toolTip.IsOpen = false;
                _toolTip.Content = null;
                _toolTip = null;
            }

            _shownTicket = top;
            if (top == null)
                return;

            _toolTip = new ToolTip
            {
                Content = top.Content,
                Placement = PlacementMode.Mouse,
                StaysOpen = true
            };
            if (top.Style != null)
                _toolTip.Style = top.Style;
            _toolTip.IsOpen = true;
        }
    }
}
