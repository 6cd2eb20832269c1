/*
 * Builds the info widget, initializing it before registering its events, and names xdg-open as its
 * link opener.
 */
namespace DRARATEC.Presentation.Services.Widget
{
    internal partial class ComponentInfoW
    {
        public ComponentInfoW()
        {
            Initialize();
            RegisterEvents();
        }

        // The desktop's opener of web links.
        private string GetDefaultBrowser()
        {
            return "xdg-open";
        }
    }
}
