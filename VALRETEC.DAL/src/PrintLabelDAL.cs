/*
 * Stores and fetches third-party label files in PostgreSQL: one PrintLabel row per saved label,
 * with its file bytes in PrintLabelContent rows linked by LabelID.
 */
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
            // createTime.Date widens the match to the whole order day, so an order created
            // 2024-03-05 14:00 still finds a label saved at 09:00 that day; when two labels share
            // a CreateTime, the higher ID wins.
            return new PrintLabel
            {
                LabelContents = DbHelper.Query<PrintLabelContent>("SELECT Type, Bytes FROM PrintLabelContent WHERE LabelID = (SELECT ID FROM PrintLabel"
                    + " WHERE AccountType = @p0 AND LabelNo = @p1 AND CreateTime >= @p2 ORDER BY CreateTime DESC, ID DESC LIMIT 1) ORDER BY ID", type, labelNo, createTime.Date)
            };
        }

        /// <summary>
        /// 保存一份标签，创建时间为保存时间。
        /// </summary>
        public static void Insert(ThirdPartyAccountType type, string labelNo, LabelType labelType, byte[] bytes)
        {
            // Both inserts run as one statement, and the content row takes the ID that RETURNING
            // gives the new PrintLabel row.
            DbHelper.Execute("WITH l AS (INSERT INTO PrintLabel (AccountType, LabelNo) VALUES (@p0, @p1) RETURNING ID) "
                + "INSERT INTO PrintLabelContent (LabelID, Type, Bytes) SELECT ID, @p2, @p3 FROM l", type, labelNo, labelType, bytes);
        }
    }
}
