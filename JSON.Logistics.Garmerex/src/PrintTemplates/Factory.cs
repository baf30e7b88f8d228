/*
 * Chooses the page builder that renders a shipping label for an order. CreateBuilder first reads
 * the third-party account type, submit way and custom-label flag from the order's ExtDatas,
 * together with the print mode. When these select the account route, GenBuilder picks a builder by
 * account type, mostly a BytesPageBuilder with a paper size read from ExtDatas. Every other path
 * ends in GenBuilderByChannel, which maps the channel name to a template class, to a
 * BytesPageBuilder, or to UnkownPageBuilder when nothing matches. GenBuilderByXMS may write the
 * order's LogisticsNo before building.
 */
using System;
using VALRETEC;
using VALRETEC.API;
using VALRETEC.Entity;
using VALRETEC.Utilities;

namespace JSON.Logistics.Garmerex.PrintTemplates
{
    /// <summary>
    /// Holds no state. Each method reads only the order and print mode passed in, except that
    /// GenBuilderByXMS can assign order.LogisticsNo.
    /// </summary>
    public static class Factory
    {
        /// <summary>
        /// There are three routes. An account type of 华磊ABX goes to GenBuilder only in Warehouse
        /// mode. Otherwise, when the print mode is the default or ExtDatas has no ChannelCode, any
        /// parsed type except Parcelforce goes to GenBuilder, provided SubmitWay is not None and
        /// IsCustomLabel is not "1". All remaining cases, including a missing or unparseable
        /// account type, use the channel.
        /// </summary>
        public static IPageBuilder CreateBuilder( PrintOrder order, LabelPrintMode printMode )
        {
            string accountTypeName;
            // Enum.TryParse is case-sensitive here and also accepts numeric strings, so the stored
            // text must be an exact member name or a number.
            if (order.ExtDatas.TryGetValue( "ThirdPartyAccountType", out accountTypeName )
                && Enum.TryParse( accountTypeName, out ThirdPartyAccountType thirdPartyAccountType )
                && thirdPartyAccountType == ThirdPartyAccountType.华磊ABX )
            {
                // For 华磊ABX outside Warehouse mode this branch returns nothing and the else-if
                // below is skipped, so control reaches the channel lookup at the end.
                if (printMode == LabelPrintMode.Warehouse)
                    return GenBuilder(thirdPartyAccountType, order, printMode);
            }
            else if (printMode == default( LabelPrintMode )
                     || !order.ExtDatas.ContainsKey( key: "ChannelCode" ))
                if (order.ExtDatas.TryGetValue( "ThirdPartyAccountType", out accountTypeName )
                    && Enum.TryParse( accountTypeName, out thirdPartyAccountType ))
                    if (thirdPartyAccountType != ThirdPartyAccountType.Parcelforce)
                    {
                        // Example: default print mode, ThirdPartyAccountType "EUB", a SubmitWay
                        // other than None and no IsCustomLabel entry go to GenBuilder and then
                        // GenBuilderByEUB. Setting IsCustomLabel to "1" sends the same order to
                        // the channel lookup.
                        var submitWay = GlobalHelper.GetValue( order.ExtDatas, "SubmitWay" ).ToEnum<ThirdPartySubmitWay>();
                        if (submitWay != ThirdPartySubmitWay.None && GlobalHelper.GetValue( order.ExtDatas, "IsCustomLabel" ) != "1")
                            return GenBuilder(thirdPartyAccountType, order, printMode);
                    }
            return GenBuilderByChannel( order: order );
        }

        /// <summary>
        /// Maps an account type to its builder. 华磊ABX and any type not listed take the default
        /// case, which needs a parseable PaperSize entry and otherwise falls back to the channel
        /// lookup.
        /// </summary>
        static IPageBuilder GenBuilder( ThirdPartyAccountType logisticsType, PrintOrder order, LabelPrintMode printMode )
        {
            switch (logisticsType)
            {
                case ThirdPartyAccountType.CHINA_POST:
                {
                    return GenBuilderByChinaPostAccount( order: order );
                }

                case ThirdPartyAccountType.EUB:
                {
                    return GenBuilderByEUB( order: order );
                }

                case ThirdPartyAccountType.华磊Winit:
                {
                    return GenBuilderByHuaLei( order: order );
                }

                case ThirdPartyAccountType.UPS:
                {
                    return GenBuilderByXMS( order: order );
                }

                default:
                {
                    if (order.ExtDatas.TryGetValue( key: "PaperSize", value: out var valueString )
                        && Enum.TryParse( valueString, out PaperSize paperSize ))
                    {
                        // A temporary label printed in the default mode is always A4, whatever
                        // PaperSize holds.
                        if (printMode == default( LabelPrintMode )
                            && order.IsTempLabel())
                            paperSize = PaperSize.A4;
                        return new BytesPageBuilder(logisticsType, paperSize);
                    }

                    break;
                }
            }

            return GenBuilderByChannel( order: order );
        }

        static IPageBuilder GenBuilderByXMS( PrintOrder order )
        {
            // Compares the raw SubmitWay text with the name "None"; only that exact text takes
            // this path.
            if (GlobalHelper.GetValue( order.ExtDatas, "SubmitWay" ) == ThirdPartySubmitWay.None.ToString())
            {
                // Writes into the order: a blank LogisticsNo is replaced by the order ID, and the
                // change stays on the order after the call.
                if (string.IsNullOrWhiteSpace( order.LogisticsNo ))
                    order.LogisticsNo = order.ID;
                var builder = GenBuilderByChannel(order);
                // A channel with no template of its own gets the generic express label with the
                // UPS logo instead of the unknown builder.
                if (builder is UnkownPageBuilder)
                    builder = new Express("UPS.png");
                return builder;
            }


            // When ToEnum yields null for the PaperSize entry, the ?? fallback uses A4.
            return new BytesPageBuilder( logisticsType: ThirdPartyAccountType.UPS, paperSize: GlobalHelper.GetValue( order.ExtDatas, "PaperSize" ).ToEnum<PaperSize>() ?? PaperSize.A4 );
        }

        /// <summary>
        /// Switches on the upper-cased channel name. A name not listed goes to the default case,
        /// which checks IsCustomLabel, then substrings of Channel, and only then gives
        /// UnkownPageBuilder.
        /// </summary>
        static IPageBuilder GenBuilderByChannel( PrintOrder order )
        {
            // A non-blank SubChannel is used in place of Channel.
            var channel = string.IsNullOrWhiteSpace( order.SubChannel ) ? order.Channel : order.SubChannel;
            // Upper-casing makes the match ignore case for Latin letters, so a case label is only
            // reachable when written in upper case, e.g. an input of "Hermes-英国" matches
            // "HERMES-英国". A null channel stays null and goes to the default case.
            channel = channel?.ToUpper();
            IPageBuilder builder;
            switch (channel)
            {
                case "西安EUB":
                case "郑州增强小包":
                    builder = new BytesPageBuilder( ThirdPartyAccountType.CHINA_POST, PaperSize.A4 );
                    break;
                case "武汉周边小包":
                case "北京小包":
                case "厦门小包":
                case "重庆小包":
                case "深圳小包":
                case "青岛小包":
                case "武汉小包":
                case "潍坊小包":
                case "惠州小包":
                case "上海小包":
                case "广州小包":
                case "中亚平邮":
                case "中山小包":
                case "福州小包":
                case "俄速达":
                    builder = new ChinaPostRegisteredParcel();
                    break;
                case "南京小包":
                case "郑州小包":
                case "佛山小包":
                    // These three defer to GenBuilderByChinaPost, which picks the prime, tracked
                    // or registered template per order.
                    builder = GenBuilderByChinaPost( order: order );
                    break;
                case "美国USPS纯电":
                case "美国USPS内电":
                case "美国USPS普货":
                    builder = new ZalmeriaParcel();
                    break;
                case "HERMES-英国":
                    builder = new Hermes();
                    break;
                case "厦门平邮":
                    builder = new ChinaPostNormalParcel( ChinaPostNormalKinds.None );
                    break;
                case "南京平邮":
                case "郑州平邮":
                case "佛山平邮":
                    // The US gets its own normal-parcel template. Other countries get the
                    // PostAccount variant, which adds the PostAccountName row.
                    if (order.RCountry == "US")
                        builder = new ChinaPostNormalParcelUS();
                    else
                        builder = new ChinaPostNormalParcel( ChinaPostNormalKinds.PostAccount );
                    break;
                case "华北平邮":
                    builder = new ChinaPostNorthNormalParcel();
                    break;
                case "华北挂号":
                    builder = new ChinaPostNorthRegisteredParcel();
                    break;
                case "香港小包":
                    builder = new HongKongPostRegisteredParcel3();
                    break;
                case "香港平邮":
                    builder = new HongKongPostNormalParcel();
                    break;
                case "荷邮电池":
                    builder = new HollandPostRegisteredParcel3();
                    break;
                case "荷兰（小包）":
                    builder = new HollandPostRegisteredParcel4( false );
                    break;
                case "荷邮挂号MBX":
                    builder = new HollandPostRegisteredParcel4( true );
                    break;
                case "马来西亚平邮":
                    builder = new MalaysiaPostParcel( false );
                    break;
                case "马来西亚小包":
                    builder = new MalaysiaPostParcel( true );
                    break;
                case "瑞士小包":
                    builder = new SwitzerlandPostRegisteredParcel();
                    break;
                case "新加坡小包":
                    builder = new SingaporePostRegisteredParcel2();
                    break;
                case "新加坡平邮":
                    builder = new SingaporePostNormalParcel2();
                    break;
                case "(新加坡)EMS":
                    builder = new SingaporePostEMS2();
                    break;
                case "DHL挂号-美国":
                    builder = new DHLRegisteredParcel();
                    break;
                case "韩国DHL":
                case "DHL":
                case "香港DHL仿牌":
                case "香港DHL普货":
                    builder = new Express( "DHL.png" );
                    break;
                case "中东专线":
                    builder = new Express( "aramex.png" );
                    break;
                case "FEDEX":
                case "深圳联邦IP":
                case "联邦":
                    builder = new Express( "FeDEx.png" );
                    break;
                case "美国USPS特快":
                    builder = new Express( "USPS特快", 14 );
                    break;
                case "美国USPS口罩":
                    builder = new Express( "USPS口罩", 14 );
                    break;
                case "USPS经济":
                    builder = new Express( "USPS经济", 14 );
                    break;
                case "口罩电商专线":
                    builder = new Express( "口罩电商专线", 12 );
                    break;
                case "USPS敏感货":
                    builder = new Express( "USPS敏感货", 12 );
                    break;
                case "USPS温度计":
                    builder = new Express( "USPS温度计", 12 );
                    break;
                case "USPS额温枪":
                    builder = new Express( "USPS额温枪", 12 );
                    break;
                case "美国虚拟仓":
                    builder = new Express( "美国虚拟仓", 12 );
                    break;
                case "日本特快小包":
                    builder = new Express( "日本特快小包", 12 );
                    break;
                case "USPS优先敏感":
                    builder = new Express( "USPS优先敏感", 12 );
                    break;
                case "USPS优先普货":
                    builder = new Express( "USPS优先普货", 12 );
                    break;
                case "美国虚拟仓敏感":
                    builder = new Express( "美国虚拟仓敏感", 12 );
                    break;
                case "美国虚拟仓普货":
                    builder = new Express( "美国虚拟仓普货", 12 );
                    break;
                case "USPS标快普货":
                    builder = new Express( "USPS标快普货", 12 );
                    break;
                case "USPS标快敏感":
                    builder = new Express( "USPS标快敏感", 12 );
                    break;
                case "ARAMEX中东南亚":
                    builder = new Express( "Aramex中东南亚", 12 );
                    break;
                case "香港ARAMEX小货":
                    builder = new Express( "香港Aramex小货", 12 );
                    break;
                case "ARAMEX小货特惠价":
                    builder = new Express( "Aramex小货特惠价", 12 );
                    break;
                case "E速宝普货":
                case "E速宝敏感":
                case "E速宝特快":
                case "E速宝美妆":
                case "美国快递小货":
                case "USPS专线普货":
                case "墨西哥专线-普货":
                case "USPS优先美妆":
                case "USPS标快美妆":
                case "美国联邦经济大包":
                case "ARAMEX专线":
                case "以色列敏感-上门":
                case "以色列普货-上门":
                case "以色列敏感-自提":
                case "以色列普货-自提":
                case "墨西哥专线-带电":
                case "E速宝经济中小件":
                case "美国大包经济线":
                case "美国虚拟仓美妆":
                case "美国经济中小件":
                case "USPS美国小包V价":
                    // The title is the upper-cased channel text, not the order's own spelling.
                    builder = new Express( channel, 12 );
                    break;
                case "德国易平邮":
                case "DHL平邮":
                case "中美达带电":
                case "DHL挂号":
                case "德国易":
                case "中美达":
                case "中澳达":
                case "中以达":
                case "中德达":
                case "DHL小包-带电":
                case "DHL平邮-带电":
                case "DHL平邮-欧盟":
                case "DHL挂号-欧盟":
                    builder = new BytesPageBuilder( ThirdPartyAccountType.德国DHL, PaperSize.A4 );
                    break;
                case "俄特快":
                    builder = new RussianExpressParcel();
                    break;
                case "佛山EUB":
                case "北京EUB":
                case "广州EUB":
                case "中亚六国小包":
                case "荷邮纯电挂号":
                case "荷邮纯电平邮":
                case "荷邮挂号":
                case "荷邮平邮":
                case "东莞小包":
                case "东莞平邮":
                case "北京EUB-美国":
                case "北京EUB化妆品":
                    builder = new BytesPageBuilder( ThirdPartyAccountType.华磊Winit, PaperSize.A4 );
                    break;
                case "广州E特快":
                case "广州EMS":
                    builder = new BytesPageBuilder( logisticsType: ThirdPartyAccountType.华磊Winit, paperSize: PaperSize.A5 );
                    break;
                case "瑞典挂号":
                    builder = new SwedenParcel( true );
                    break;
                case "瑞典平邮":
                    builder = new SwedenParcel( false );
                    break;
                case "巴以专线":
                    builder = new BYZXParcel2();
                    break;
                case "越邮小包":
                    builder = new VietnamPostRegisteredParcel();
                    break;
                case "深圳EUB":
                case "深圳EUB化妆品":
                case "深圳EUB内电":
                    // Galsalin takes priority over a CorpBillid; only the presence of CorpBillid is
                    // checked, not its value.
                    if (order.ExtDatas.TryGetValue( "ThirdPartyAccountType", out var accountTypeName ) && accountTypeName == "Galsalin")
                        builder = new BytesPageBuilder( ThirdPartyAccountType.Galsalin, PaperSize.A4 );
                    else if (order.ExtDatas.TryGetValue( "CorpBillid", out var bill ))
                        builder = new BytesPageBuilder( ThirdPartyAccountType.CorpBill, PaperSize.A4 );
                    else
                        builder = new BytesPageBuilder( ThirdPartyAccountType.EUB, PaperSize.A4 );
                    break;
                case "英国专线平邮":
                case "英国专线挂号":
                    builder = new BytesPageBuilder( ThirdPartyAccountType.英国专线, PaperSize.A6 );
                    break;
                case "UPS":
                    builder = new BytesPageBuilder( ThirdPartyAccountType.UPS, PaperSize.A6 );
                    break;
                case "美国UPS小货":
                case "深圳UPS小货":
                    builder = new Express( "UPS.png" );
                    break;
                case "美国专线平邮":
                    builder = new AmericanSpecialNormalParcel();
                    break;
                default:
                    // Custom labels use order.Channel as the title in its original case, even when
                    // SubChannel was the name switched on.
                    if (GlobalHelper.GetValue( order.ExtDatas, "IsCustomLabel" ) == "1")
                    {
                        builder = new Express( order.Channel, 12 );
                    }
                    else if (!string.IsNullOrEmpty( order.Channel ))
                    {
                        // The substring tests ignore case and run in order, so a channel
                        // containing EUB or E邮宝 gets A4 before the E特快 test is reached, and one
                        // containing both prints on A4. For example, "Test EUB line" gives EUB on
                        // A4.
                        if (order.Channel.IndexOf( "EUB", System.StringComparison.CurrentCultureIgnoreCase ) >= 0
                            || order.Channel.IndexOf( "E邮宝", System.StringComparison.CurrentCultureIgnoreCase ) >= 0)
                            builder = new BytesPageBuilder( logisticsType: ThirdPartyAccountType.EUB, paperSize: PaperSize.A4 );
                        else if (order.Channel.IndexOf( "E特快", System.StringComparison.CurrentCultureIgnoreCase ) >= 0)
                            builder = new BytesPageBuilder( logisticsType: ThirdPartyAccountType.EUB, paperSize: PaperSize.A5 );
                        else
                            builder = new UnkownPageBuilder();
                    }
                    else
                    {
                        builder = new UnkownPageBuilder();
                    }

                    break;
            }

            return builder;
        }

        static IPageBuilder GenBuilderByEUB( PrintOrder order )
        {
            // labelType stays null when the key is missing, and a null switch value takes the
            // default, A4.
            order.ExtDatas.TryGetValue( "LabelType", out var labelType );
            PaperSize paperSize;
            switch (labelType)
            {
                case "00":
                    paperSize = PaperSize.A5;
                    break;
                case "03":
                    paperSize = PaperSize.A6;
                    break;
                default:
                    paperSize = PaperSize.A4;
                    break;
            }

            return new BytesPageBuilder( ThirdPartyAccountType.EUB, paperSize );
        }

        static IPageBuilder GenBuilderByChinaPostAccount( PrintOrder order )
        {
            order.ExtDatas.TryGetValue( key: "PaperSize", value: out var valueString );
            // A missing PaperSize entry gives A4 directly; a present one gives A4 only when ToEnum
            // returns null.
            return new BytesPageBuilder( ThirdPartyAccountType.CHINA_POST, valueString ==null? PaperSize.A4 : valueString.ToEnum<PaperSize>() ?? PaperSize.A4 );
        }

        static IPageBuilder GenBuilderByHuaLei( PrintOrder order )
        {
            order.ExtDatas.TryGetValue( key: "LabelSize", value: out var valueString );
            // Same rule as the China Post account builder, but read from the LabelSize key.
            return new BytesPageBuilder( ThirdPartyAccountType.华磊Winit, valueString ==null? PaperSize.A4 : valueString.ToEnum<PaperSize>() ?? PaperSize.A4 );
        }

        /// <summary>
        /// An explicit LogisticsBiz wins. Without one, the checks run in order: prime destination
        /// country, then a Jordan rule, then a tracked-number prefix. Anything else gets a
        /// registered label.
        /// </summary>
        static IPageBuilder GenBuilderByChinaPost( PrintOrder order )
        {
            // Any non-empty LogisticsBiz other than prime, 253 or 253_AU gives the registered
            // template, even for a destination the prime check below would accept.
            if (order.ExtDatas.TryGetValue( "LogisticsBiz", out var logisticsBiz ) && !string.IsNullOrEmpty( logisticsBiz ))
                switch (logisticsBiz)
                {
                    case "prime":
                        return new ChinaPostPrimeParcel();
                    case "253":
                    case "253_AU":
                        return new ChinaPostTrackParcel();
                    default:
                        return new ChinaPostRegisteredParcel();
                }

            // The prime-country check comes first, so a country it accepts never reaches the
            // Jordan or prefix checks.
            if (ChinaPostHelper.IsPrimeParcel( order.RCountry ))
                return new ChinaPostPrimeParcel();
            // An LA number to Jordan gets the prime label before the prefix test below.
            if (order.RCountry == "JO")
                if (order.LogisticsNo?.Length > 2
                    && order.LogisticsNo.Substring( 0, 2 ) == "LA")
                    return new ChinaPostPrimeParcel();
            // Length > 2 keeps Substring(0, 2) in range and rules out a bare two-character number
            // such as "LA". A null LogisticsNo fails it, because null?.Length compares as false.
            // The regex is case-sensitive, so an "lf" prefix falls through to registered. For
            // example, Jordan with "LA123" is already prime above, while "LA123" to a country
            // IsPrimeParcel rejects gets the tracked template.
            if (order.LogisticsNo?.Length > 2
                && System.Text.RegularExpressions.Regex.IsMatch( order.LogisticsNo, "^(LF|LH|LA)" ))
                return new ChinaPostTrackParcel();
            // Also reached for a null, two-character or differently prefixed tracking number.
            return new ChinaPostRegisteredParcel();
        }
    }
}
