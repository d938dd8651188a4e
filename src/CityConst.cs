/// <summary>
/// 城市常量
/// </summary>
public class CityConst {

    #region 资源路径

    /// <summary>
    /// Build ends with a slash because it is a folder prefix that needs a prefab name appended.
    /// Every other entry is a complete prefab path.
    /// </summary>
    public static class ResPath {
		//建造的模拟
		public const string Build = "Prefabs/Scene/City/Build/";
		//图标
		public const string Tip = "Prefabs/Scene/City/Tip/Tip";
        /// <summary>
        /// TipBg and TipFree sit in the same folder as Tip.
        /// </summary>
        public const string TipBg = "Prefabs/Scene/City/Tip/CT_TipBg";
        public const string TipFree = "Prefabs/Scene/City/Tip/CT_TipFree";
		//资源列表
		public const string TipRes = "Prefabs/Scene/City/Tip/TipRes";
		//Hud
		public const string HUD = "Prefabs/Scene/City/HUD/HUD";
		/// <summary>
		/// HUDRes and ProgressRes are separate prefabs that sit beside HUD and Progress in the same
		/// folders.
		/// </summary>
		public const string HUDRes = "Prefabs/Scene/City/HUD/HUDRes";
		//名字信息
		public const string Info = "Prefabs/Scene/City/Info/Info";
		//进度条
		public const string Progress = "Prefabs/Scene/City/Progress/Progress";
		public const string ProgressRes = "Prefabs/Scene/City/Progress/ProgressRes";
	}
    #endregion
}
