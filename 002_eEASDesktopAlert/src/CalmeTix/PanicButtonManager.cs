using eEASDesktopAlert;
using Galdedor.DesktopUI;

namespace CalmeTix
{
    /// <summary>
    /// Knows which preset alert each of the three panic buttons sends.
    /// </summary>
    public sealed class PanicButtonManager
    {
        private PanicButton panicButton;

        public PanicButtonManager(PanicButton pPanicButton)
        {
            panicButton = pPanicButton;
        }

        /// <summary>
        /// The panic button's own preset for button 1, 2 or 3; without a panic button, the preset
        /// of the settings.
        /// </summary>
        public string PresetAlert(int pButton)
        {
            if (panicButton == null)
            {
                return Settings1.Default.PanicButtonPresetAlert;
            }
            if (pButton == 2)
            {
                return panicButton.PanicButton2PresetAlert;
            }
            return pButton == 3 ? panicButton.PanicButton3PresetAlert : panicButton.PanicButtonPresetAlert;
        }
    }
}
