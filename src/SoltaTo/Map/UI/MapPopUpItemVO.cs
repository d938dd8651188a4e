namespace SoltaTo.Map.UI
{
    /// <summary>
    /// 弹出Item数据
    /// </summary>
	public class MapPopUpItemVO
	{
        /// <summary>
        /// 菜单按钮图片数据
        /// </summary>
        /// <value>The map pop up item content.</value>
        public string MapPopUpItemContent { get; set; }

        /// <summary>
        /// 标签数据
        /// </summary>
        /// <value>The map pop up item label.</value>
        public string MapPopUpItemLabel { get; set; }

        /// <summary>
        /// 菜单功能ID
        /// </summary>
        /// <value>The func I.</value>
        public int FuncID { get; set; }
    }
}
