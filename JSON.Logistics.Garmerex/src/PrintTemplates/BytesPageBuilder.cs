/*
 * Turns carrier label files stored per order into PDF page elements, and asks the carrier
 * integration to fetch them when none are stored. BuildLabels looks up the stored label by account
 * type and label number. If the label is empty or the lookup throws, ReGetLabels dispatches to the
 * helper for that account type, and a refetch that reports success is followed by a second lookup.
 * Stored contents go through GetLabels, which may switch to the Express template, or through
 * GetRealLabels, which turns JPG bytes or imported PDF pages into images scaled for the paper
 * size. Each PdfReader opened for a PDF label stays in _readerList until Dispose closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

using System.Drawing;
using VALRETEC.Entity;
using VALRETEC;
using VALRETEC.API;
using VALRETEC.DAL;
using VALRETEC.Utilities;
using Rectangle = iTextSharp.text.Rectangle;
using Image = iTextSharp.text.Image;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    public class BytesPageBuilder : IPageBuilder, IDisposable
    {
        /// <summary>
        /// Both arguments must be set: None for either throws ArgumentOutOfRangeException before
        /// any property is assigned.
        /// </summary>
        public BytesPageBuilder(ThirdPartyAccountType logisticsType, PaperSize paperSize)
        {
            if (logisticsType == ThirdPartyAccountType.None)
                throw new ArgumentOutOfRangeException("logisticsType");

            if (paperSize == PaperSize.None)
                throw new ArgumentOutOfRangeException("paperSize");

            Type = logisticsType;
            PaperSize = paperSize;
        }

        public ThirdPartyAccountType Type { get; private set; }

        public string ClientName { get; set; }

        public virtual PaperSize PaperSize { get; private set; }

        public int ClientID { get; set; }

        /// <summary>
        /// Returns the rendered pages, or throws PdfNoBuildException with the collected messages
        /// joined by a full-width comma. When isAsync is true it instead returns one placeholder
        /// page built from those messages.
        /// </summary>
        public PdfElement[] BuildLabels(PdfWriter writer, PrintOrder order, LabelPrintMode printMode)
        {
            bool isAsync = this.ClientID > 0;
            isAsync = false;
            bool regettingLabel = false;

            string[] errMessages;
            try
            {
                // An empty LabelContents array counts as not found and leads to a refetch request
                // rather than an error.
                var label = PrintLabelDAL.Query(Type, GetLabelNo(order), order.CreateTime);
                if (label.LabelContents.Length > 0)
                    return GetLabels(writer, order, label, printMode);

                regettingLabel = ReGetLabels(order, isAsync);
                if (regettingLabel)
                    errMessages = new[] { "正在生成标签，请1分钟后重试", order.Channel, order.LogisticsNo };
                else
                    errMessages = new[] { "没有找到对应的标签", "您是否是通过API提交的订单，如果不是，暂不支持生成标签", order.Channel, order.LogisticsNo };
            }
            catch (Exception err)
            {
                // Any failure of the lookup or of GetLabels also triggers a refetch attempt; the
                // exception's message is reported only when the refetch does not start.
                regettingLabel = ReGetLabels(order, isAsync);
                if (regettingLabel)
                    errMessages = new[] { "正在生成标签，请1分钟后重试", order.Channel, order.LogisticsNo };
                else
                    errMessages = new[] { err.Message };
            }

            if (!isAsync)
            {
                if (regettingLabel) //再次获取PDF后台文件
                {
                    // A second lookup runs after a refetch reported success; if it still has no
                    // content, the earlier messages are thrown.
                    var label = PrintLabelDAL.Query(Type, GetLabelNo(order), order.CreateTime);
                    if (label.LabelContents.Length > 0)
                        return GetLabels(writer, order, label, printMode);
                }

                throw new PdfNoBuildException(string.Join("，", errMessages));
            }
            else
                return new[] { PdfElement.Create(UnkownPageBuilder.GetUnkownPage(errMessages)) };
        }

        /// <summary>
        /// The Express template replaces the stored file only for a temporary label when economy
        /// mode is chosen or the order carries a ChannelCode entry; every other case renders the
        /// stored file.
        /// </summary>
        PdfElement[] GetLabels(PdfWriter writer, PrintOrder order, PrintLabel label, LabelPrintMode printMode)
        {
            //ECCOO（经济打印） = 0,
            //ECCON（中文面单） = 1

            if (printMode == LabelPrintMode.ECCOO || order.ExtDatas.ContainsKey("ChannelCode"))
            {
                if (order.IsTempLabel())
                {
                    return new Express(order.Channel, 12).BuildLabels(writer, order, printMode);
                }
            }

            return GetRealLabels(writer, order, label);
        }

        PdfElement[] GetRealLabels(PdfWriter writer, PrintOrder order, PrintLabel label)
        {
            List<PdfElement> pages = new List<PdfElement>();
            for (int index = 0; index < label.LabelContents.Length; index++)
            {
                List<(int page, Rectangle position)> checkPositions;
                var imgs = CreateImage(writer, label.LabelContents[index], out checkPositions);

                Dictionary<int, Rectangle[]> posDict = MapHelper.GroupByDictionary(checkPositions, p => p.page, p => p.position);

                // i counts images from 1 within one label content, matching the 1-based page
                // numbers CreateImage recorded for that content's checkboxes. JPG contents record
                // none, so their entry stays null.
                int i = 0;
                foreach (Image img in imgs)
                {
                    i++;
                    img.Border = Rectangle.NO_BORDER;
                    SizeF sizeF = PdfHelper.CalcEqualRatioSize(new SizeF(img.PlainWidth, img.PlainHeight), GetMaxValue(PaperSize));
                    img.ScaleAbsolute(sizeF.Width, sizeF.Height);
                    // Results wider than tall are turned 90 degrees, except on roll paper, where
                    // they stay as scaled.
                    img.RotationDegrees = PaperSize != PaperSize.ARoll && sizeF.Width > sizeF.Height ? 90 : 0;
                    img.Alignment = Element.ALIGN_CENTER;

                    Rectangle[] checkPositionArray;
                    if (!posDict.TryGetValue(i, out checkPositionArray))
                        checkPositionArray = null;
                    else
                    {
                        //移动省略表示位置
                        float scaleRatio = img.ScaledWidth / img.Width;
                        // The rectangles are scaled in place by the ratio of scaled width to
                        // original width: a page 400 points wide scaled to 260 gives 0.65, so a
                        // box with Left 100 moves to 65. The 90-degree rotation is not applied to
                        // them.
                        foreach (var checkPosition in checkPositionArray)
                        {
                            checkPosition.Top = checkPosition.Top * scaleRatio;
                            checkPosition.Bottom = checkPosition.Bottom * scaleRatio;
                            checkPosition.Left = checkPosition.Left * scaleRatio;
                            checkPosition.Right = checkPosition.Right * scaleRatio;
                        }
                    }

                    pages.Add(PdfElement.Create(img, checkPositionArray));
                }
            }

            return pages.ToArray();
        }

        /// <summary>
        /// Largest dimension allowed for a scaled image, per paper size; unlisted sizes fall back
        /// to the roll value of 260.
        /// </summary>
        float GetMaxValue(PaperSize paperSize)
        {
            switch (paperSize)
            {
                case PaperSize.A4:
                    return 818;
                case PaperSize.ARoll:
                    return 260;
                case PaperSize.A6:
                    return 405;
                default:
                    return 260;
            }
        }

        string GetLabelNo(PrintOrder order)
        {
            return GetLabelNo(Type, order);
        }

        /// <summary>
        /// HuaLei labels are stored under the order ID and all other types under LogisticsNo;
        /// BuildLabels uses this key for both of its lookups.
        /// </summary>
        public static string GetLabelNo(ThirdPartyAccountType type, PrintOrder order)
        {
            if (type == ThirdPartyAccountType.HuaLei)
                return order.ID;
            return order.LogisticsNo;
        }

        bool ReGetLabels(PrintOrder order, bool isAsync)
        {
            return ReGetLabels(Type, order, isAsync);
        }

        /// <summary>
        /// Returns the result from the carrier helper for the type. Types without their own case go
        /// to BasicHelper, and the method returns false when no helper can be created.
        /// </summary>
        public static bool ReGetLabels(ThirdPartyAccountType type, PrintOrder order, bool isAsync)
        {
            switch (type)
            {
                case ThirdPartyAccountType.EUB:
                    return GetLabelForEUB(order, isAsync);
                case ThirdPartyAccountType.HuaLei:
                    return VALRETEC.API.HuaLeiHelper.GetLabels(order, isAsync);
                case ThirdPartyAccountType.KCO:
                    return VALRETEC.API.KCOHelper.GetLabels(order, isAsync);
                case ThirdPartyAccountType.K5:
                    return VALRETEC.API.K5Helper.GetLabels(order, isAsync);
                case ThirdPartyAccountType.EC:
                    return VALRETEC.API.ECHelper.GetLabels(order, isAsync);
                case ThirdPartyAccountType.ChinaPost2:
                    return VALRETEC.API.ChinaPost2Helper.GetLabels(order, isAsync);
                case ThirdPartyAccountType.Atlassian:
                    return VALRETEC.API.AtlassianHelper.GetLabels(order, isAsync);
                case ThirdPartyAccountType.XMS:
                    return VALRETEC.API.XMSHelper.GetLabels(order, isAsync);
                case ThirdPartyAccountType.Galsalin:
                    return VALRETEC.API.GalsalinHelper.GetLabels(order, isAsync);
                default:
                    BasicHelper helper;
                    return BasicHelper.TryCreate(type, out helper) && helper.GetLabels(order, isAsync);
            }
        }

        /// <summary>
        /// Needs a LabelType in ExtDatas. If it is absent, the type is taken from the account
        /// matched by channel, country, postcode, weight and customer, and stored on the order so
        /// later calls skip the lookup. No match, or a match that is not an EUB account, returns
        /// false without calling EubHelper.
        /// </summary>
        static bool GetLabelForEUB(PrintOrder invoice, bool isAsync)
        {
            string labelType;
            if (!invoice.ExtDatas.TryGetValue("LabelType", out labelType))
            {
                ThirdPartyAccount account;
                if (BasicDAL.TryGetThirdPartyAccount(new ThirdPartyCondition(invoice.Channel, invoice.RCountry, invoice.RPostcode, invoice.DeclareWeight,invoice.CustomerID), out account)
                    && account.AccountType == ThirdPartyAccountType.EUB)
                {
                    var eubAccount = new EubAccount(account);
                    invoice.ExtDatas["LabelType"] = eubAccount.LabelType;
                }
                else
                {
                    return false;
                }
            }

            return EubHelper.GetLabels(invoice, isAsync);
        }

        /// <summary>
        /// 不要忘记调用Dispose
        /// </summary>
        protected IList<Image> CreateImage(PdfWriter writer, PrintLabelContent labelContent, out List<(int page, Rectangle position)> checkPositions)
        {
            List<Image> result = new List<Image>();
            checkPositions = new List<(int page, Rectangle position)>();
            PdfReader reader;
            // JPG bytes become one image; PDF bytes become one image per page imported through the
            // writer, so a three-page PDF yields three images.
            switch (labelContent.Type)
            {
                case LabelType.JPG:
                    result.Add(Image.GetInstance(labelContent.Bytes));
                    break;
                case LabelType.PDF:
                    //获取标签中省略号的位置
                    reader = new PdfReader(labelContent.Bytes);
                    // The reader is kept for Dispose instead of being closed here, because the
                    // imported pages are taken from it.
                    _readerList.Add(reader);
                    foreach (string fieldName in reader.AcroFields.Fields.Keys)
                    {
                        // Only checkbox fields whose value equals "On", ignoring case, are
                        // recorded.
                        if (reader.AcroFields.GetFieldType(fieldName) == AcroFields.FIELD_TYPE_CHECKBOX &&
                            0 == string.Compare(reader.AcroFields.GetField(fieldName), "On", true))
                        {
                            // Five numbers per widget: page, llx, lly, urx, ury.
                            var fieldPositions = reader.AcroFields.GetFieldPositions(fieldName);
                            // A field with two widgets returns ten numbers and gives two entries;
                            // a null result adds nothing.
                            for (int k = 0; fieldPositions != null && k < fieldPositions.Length; k += 5)
                                checkPositions.Add(((int)fieldPositions[k], new Rectangle(fieldPositions[k + 1], fieldPositions[k + 2], fieldPositions[k + 3], fieldPositions[k + 4])));
                        }
                    }
                    for (int i = 1; i <= reader.NumberOfPages; i++)
                    {
                        result.Add(Image.GetInstance(writer.GetImportedPage(reader, i)));
                    }
                    break;
                default:
                    // Other label types throw. During BuildLabels' first attempt this is caught
                    // and leads to a refetch.
                    throw new Exception(string.Format("暂不支持“{0}”类型的标签", labelContent.Type));
            }
            return result;
        }

        /// <summary>
        /// Holds every reader CreateImage opened over the builder's lifetime; Dispose closes them
        /// all but does not clear the list.
        /// </summary>
        List<PdfReader> _readerList = new List<PdfReader>();
        public void Dispose()
        {
            foreach (PdfReader reader in _readerList)
            {
                reader.Close();
                reader.Dispose();
            }
        }
    }
}
