/*
 * Label file formats; each ShortName is one higher than the value, so PNG (0) gives "1".
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    /// <summary>
    /// 标签文件类型
    /// </summary>
    public enum SzPsotLabelFileType {
        [Display( Name = "PNG文件",ShortName ="1")]
        PNG = 0,
        [Display( Name = "PDF文件", ShortName = "2")]
        PDF = 1
    }
}
