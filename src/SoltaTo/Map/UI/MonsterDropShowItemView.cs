/*
 * Shows one monster drop entry: the root sprite takes the quality sprite name and the
 * SpriteDropIemIcon child takes the icon sprite name, both passed as strings by the caller.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace SoltaTo.Map.UI
{
    public class MonsterDropShowItemView : UIBase
    {
        public const string SpriteDropIemIcon = "SpriteDropIemIcon";

        protected override void OnInit()
        {
            Trans.Init(
            SpriteDropIemIcon);
        }


        public void UpdateDropShowItemInfo(
            string quatity ,
            string icon )
        {
            this.Trans.Root.spriteName = quatity; 
            Trans[SpriteDropIemIcon].spriteName = icon;
         
        }
    }
}
