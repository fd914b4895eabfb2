/*
 * Window editing three global coin settings in RESettings, curve height, length and coins per set,
 * through float widgets seeded with the values at construction. Each frame a widget's value is
 * written back only when it differs, and RESettings.OnCoinSettingsChanged fires once per changed
 * setting, so two changes in one frame raise it twice.
 */
using UnityEngine;

namespace RunEdit
{
    public class GlobalCoinSettingsWindow : BaseWindow
    {
        private REGUIFloatWidget m_CoinHeightCurve = new REGUIFloatWidget("Curve Height", RESettings.CoinHeightCurve);
        private REGUIFloatWidget m_CoinLength = new REGUIFloatWidget("Length", RESettings.CoinLength);
        private REGUIFloatWidget m_CoinsPerSet = new REGUIFloatWidget("Coins Per Set", RESettings.CoinNumberPerSpawn);

        public GlobalCoinSettingsWindow()
        {
            this.m_WindowName = "Global Coin Settings";
            this.m_WindowRect = new Rect(Screen.width / 2 - 100, Screen.height / 2 - 75, RESettings.CoinDialogWidth, RESettings.DialogHeight);
            m_DragAreaRect = new Rect(0, 0, 175, 28);
            UpdateCloseButtonRect();
        }

        public override void Open()
        {

            base.Open();
        }

        protected override void _DrawWindow(int index)
        {
            base._DrawWindow(index);

            var coinHeightCurve = m_CoinHeightCurve.OnDraw();
            if (RESettings.CoinHeightCurve != coinHeightCurve)
            {
                RESettings.CoinHeightCurve = coinHeightCurve;
                if (RESettings.OnCoinSettingsChanged != null)
                {
                    RESettings.OnCoinSettingsChanged();
                }
            }
            
            var coinLength = m_CoinLength.OnDraw();
            if (RESettings.CoinLength != coinLength)
            {
                RESettings.CoinLength = coinLength;
                if (RESettings.OnCoinSettingsChanged != null)
                {
                    RESettings.OnCoinSettingsChanged();
                }
            }

            // The cast truncates, so 4.7 becomes 4 coins; the comparison uses the truncated value,
            // so edits within the same whole number raise no event.
            var coinsPerSet = (int)m_CoinsPerSet.OnDraw();
            if (RESettings.CoinNumberPerSpawn != coinsPerSet)
            {
                RESettings.CoinNumberPerSpawn = coinsPerSet;
                if (RESettings.OnCoinSettingsChanged != null)
                {
                    RESettings.OnCoinSettingsChanged();
                }
            }
        }
    }
    
}
