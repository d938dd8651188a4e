/*
 * Popup that explains occupying versus seizing a resource field. UpdateGatherInfo formats five
 * localized texts around the field's localized name and sets both resource sprites to its icon. It
 * also starts asynchronous texture loads, and each result is applied to its named texture widget
 * when it arrives. Tapping the blurred background or calling CloseWindow pops the popup from the
 * UI layer. OnPreClose broadcasts PreClose so the mediator can unsubscribe.
 */
using PureMVC.Interfaces;
using UnityEngine;
using SoltaTo;
using SoltaTo.Entity;
using SoltaTo.PB.Table;

namespace SoltaTo.Map.UI
{
    public class ResourceFieldGatherDescriptionWindow : UIPopup
    {
        public const string TextureBlurBg = "TextureBlurBg";
        public const string LabelOccupyTitle = "SpriteOccupyTitle/LabelOccupyTitle";
        public const string LabelSeizeTitle = "SpriteSeizeTitle/LabelSeizeTitle";
        public const string LabelOccupyResourceFieldDescription = "LabelOccupyResourceFieldDescription";
        public const string LabelSeizeResourceFieldDescription = "LabelSeizeResourceFieldDescription";
        public const string LabelOccupy = "TextureOccupyExplain/SpriteOccupyBg/LabelOccupy";
        public const string LabelSeize = "TextureSeizeExplain/SpriteSeizeBg/LabelSeize";
        public const string TextureOccupyExplain = "TextureOccupyExplain";
        public const string TextureSeizeExplain = "TextureSeizeExplain";
        public const string SpriteResourceOccupy = "TextureOccupyExplain/SpriteResourceOccupy";
        public const string SpriteResourceSeize = "TextureSeizeExplain/SpriteResourceSeize";
        public const string TextureRootPath = "Textures/Map/";
        protected override void OnInit()
        {
            Trans.Init(TextureBlurBg, LabelOccupyTitle, LabelSeizeTitle, LabelOccupyResourceFieldDescription, LabelSeizeResourceFieldDescription, TextureOccupyExplain, TextureSeizeExplain, SpriteResourceOccupy, SpriteResourceSeize);
            InitEvent();
        }
        private void InitEvent()
        {
            Trans[TextureBlurBg].onClick = OnClickButtonClose;
        }
        private void OnClickButtonClose()
        {
            CloseWindow();
        }
        public void UpdateGatherInfo(WorldPB pb)
        {
            // A null row only logs; every label keeps its previous text.
            if (pb == null)
            {
                Debuger.LogError("资源田不存在");
                return;
            }
            // Each localized format string receives the localized field name as its {0} argument.
            SetPopUpTitleText(string.Format(LocalizationMgr.GetLanguage("ResGatherTittle1"), LocalizationMgr.GetLanguage(pb.Name)));
            Trans[LabelOccupyTitle].text = string.Format(LocalizationMgr.GetLanguage("ResGatherTittle2"), LocalizationMgr.GetLanguage(pb.Name));
            Trans[LabelSeizeTitle].text = string.Format(LocalizationMgr.GetLanguage("ResGatherTittle3"), LocalizationMgr.GetLanguage(pb.Name));
            Trans[LabelOccupyResourceFieldDescription].text = string.Format(LocalizationMgr.GetLanguage("ResGatherDesc1"), LocalizationMgr.GetLanguage(pb.Name));
            Trans[LabelSeizeResourceFieldDescription].text = string.Format(LocalizationMgr.GetLanguage("ResGatherDesc2"), LocalizationMgr.GetLanguage(pb.Name));
            Trans[SpriteResourceOccupy].spriteName =  pb.Icon;
            Trans[SpriteResourceSeize].spriteName = pb.Icon;
			LoadOccupyTexture("Textures/Map/YH_ShuoMing1", TextureOccupyExplain);
			LoadOccupyTexture("Textures/Map/YH_ShuoMing1", TextureSeizeExplain);
		}

        /// <summary>
        /// The widget path is captured in the callback, so each load result lands on its own widget
        /// even when both loads are in flight together.
        /// </summary>
        public void LoadOccupyTexture(string path, string texObj)
		{
            Singleton<ResourceMgr>.Instance.LoadAsync(path, (AssetResource asset) =>
            {
                LoadResComplete(asset, texObj);
            },
            LoadType.Resources);
        }

		/// <summary>
		/// 描述旗帜图片替换完成
		/// </summary>
		private void LoadResComplete(AssetResource asset, string texObj)
		{
			// On a failed load the root table is still repositioned before returning, and the
			// widget keeps its previous texture.
			if (asset == null || asset.resObj == null)
			{
				Debuger.LogError("资源加载失败。" + (asset != null ? asset.path : string.Empty));
				Trans.Root.table.Reposition();
				return;
			}

            var tex = Trans[texObj].transform.GetComponent<UITexture>();
            // A widget without a UITexture component is left untouched.
            if(tex == null)return;

            // An asset that is not a Texture2D becomes null through the as-cast, and that null is
            // assigned as the widget's texture.
            var texture = (asset.resObj as Texture2D);
            tex.mainTexture = texture;           
		}
		public void CloseWindow()
        {
            Singleton<UIMgr>.Instance.PopUI(this, UIMgr.Layer.UI);
        }
        public override void OnPreClose()
        {
            // Base close handling runs first; the mediator is notified last.
            base.OnPreClose();
            Broadcast(PreClose);
        }
    }
}
