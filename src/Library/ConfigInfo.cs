namespace DradeZo.MircoEditor.Library
{
    /// <summary>
    /// 编辑器配置信息
    /// </summary>
    public class ConfigInfo
    {
        /// <summary>
        /// 编辑器字体族
        /// </summary>
        public string EditorFontFamily { get; set; }

        /// <summary>
        /// 编辑器字体大小
        /// </summary>
        public int EditorFontSize { get; set; }

        /// <summary>
        /// 当前文档类型
        /// </summary>
        public string CurrDocumentType { get; set; }

        /// <summary>
        /// 所有文档类型，以逗号分隔；为空时取 dic 目录下的文件名
        /// </summary>
        public string AllDocumentType { get; set; }
    }
}
