/*
 * Popup with three number inputs for kingdom, X and Y that broadcasts a parsed coordinate under
 * GoToButton. Each input is clamped as it changes: X and Y to 0 through MaxWidth, and the kingdom
 * to 0 through 1200. Clicking the blurred backdrop closes the popup.
 */
using System;
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class LocationWindow : UIPopup
    {
        public const string KingdomInputField = "KingdomInputField";
        public const string XInputField = "XInputField";
        public const string YInputField = "YInputField";
        public const string GoToButton = "GoToButton";
        public const string LocationTitle = "PopUpFrame/PopUpTop/LabelPopUpTitle";
        public const string KingdomLabel = "KingdomLabel";
        public const string CloseSprite = "TextureBlur";
        /// <summary>
        /// Upper bound for both the X and Y input values.
        /// </summary>
        public readonly int MaxWidth = 1199;

        protected override void OnInit()
        {
            Trans.Init(new string[] { KingdomInputField, XInputField, YInputField, GoToButton, LocationTitle, KingdomLabel, CloseSprite });
            InitEvent();
            SetPopUpTitleText(UIUtil.XLAT("InputCordinates"));
        }

        void InitEvent()
        {
            Trans[GoToButton].onClick = OnClickGoToButton;
            Trans[CloseSprite].onClick = OnCloseSprite;
            Trans[XInputField].inputOnChange = OnXInputFieldValueChanged;
            Trans[YInputField].inputOnChange = OnYInputFieldValueChanged;
            Trans[KingdomInputField].inputOnChange = OnKingdomInputFieldValueChanged;
        }

        void OnClickGoToButton()
        {
            int x;
            // If any field is empty or not an integer, the click does nothing and no broadcast is
            // made.
            if(!Int32.TryParse(Trans[XInputField].text, out x))
            {
                return;
            }
            int y;
            if (!Int32.TryParse(Trans[YInputField].text, out y))
            {
                return;
            }
            int kingdom;
            if(!Int32.TryParse(Trans[KingdomInputField].text, out kingdom))
            {
                return;
            }
            CurrentCoordinateVO vo = new CurrentCoordinateVO() { X = x, Y = y, Kingdom = kingdom };
            this.Broadcast<CurrentCoordinateVO>(GoToButton, vo);
        }

        public void UpdateLocationCoordinate(int x, int y , int kingdom)
        {
            // Values are written as plain integer text, so the go-to click parses them back
            // unchanged.
            Trans[XInputField].input.value = x.ToString();
            Trans[YInputField].input.value = y.ToString();
            Trans[KingdomInputField].input.value = kingdom.ToString();
        }

        void OnXInputFieldValueChanged()
        {
            int x;
            // Text that is not an integer, such as an empty field or a lone minus sign, is left as
            // typed.
            if (!Int32.TryParse(Trans[XInputField].input.value, out x))
            {
                return;
            }

            // For example, 1500 is rewritten to "1199" and -5 to "0". If writing the value fires
            // this handler again, the new text is in range and changes nothing.
            if(x > MaxWidth)
            {
                Trans[XInputField].input.value = MaxWidth.ToString();
            }

            if(x < 0)
            {
                Trans[XInputField].input.value = "0";
            }
        }

        void OnYInputFieldValueChanged()
        {
            int y;
            if (!Int32.TryParse(Trans[YInputField].input.value, out y))
            {
                return;
            }

            // Same clamp as X, using MaxWidth.
            if (y > MaxWidth)
            {
                Trans[YInputField].input.value = MaxWidth.ToString();
            }

            if (y < 0)
            {
                Trans[YInputField].input.value = "0";
            }
        }

        void OnKingdomInputFieldValueChanged()
        {
            int kingdom;
            if (!Int32.TryParse(Trans[KingdomInputField].input.value, out kingdom))
            {
                return;
            }

            // The kingdom bound is the literal 1200, separate from MaxWidth, so 1300 becomes
            // "1200".
            if (kingdom >1200)
            {
                Trans[KingdomInputField].input.value = "1200";
            }

            if (kingdom < 0)
            {
                Trans[KingdomInputField].input.value = "0";
            }
        }

        public void CloseWindow()
        {
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        }

        public void OnCloseSprite()
        {
            // Closes through UIMgr directly, without a broadcast to the mediator.
            CloseWindow();
        }

    }
}
