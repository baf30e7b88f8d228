using System;
using VALRETEC.Entity;

namespace VALRETEC.DAL
{
    /// <summary>
    /// 已保存的第三方标签。
    /// </summary>
    public static class PrintLabelDAL
    {
        /// <summary>
        /// 取该账号类型、该单号在订单创建当天及以后保存的最新标签；未找到时 LabelContents 为空数组。
        /// </summary>
        public static PrintLabel Query(ThirdPartyAccountType type, string labelNo, DateTime createTime)
        {
            return new PrintLabel
            {
                LabelContents = DbHelper.Query<PrintLabelContent>("SELECT Type, Bytes FROM PrintLabelContent WHERE LabelID = (SELECT ID FROM PrintLabel"
                    + " WHERE AccountType = @p0 AND LabelNo = @p1 AND CreateTime >= @p2 ORDER BY CreateTime DESC, ID DESC LIMIT 1) ORDER BY ID", type, labelNo, createTime.Date)
            };
        }
    }
}
