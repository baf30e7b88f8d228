/*
 * Third-party carrier and system account kinds, stored in one byte, most with a Display name for
 * labels. None (0) stands for all interfaces, and Inside (250) and Intercept (255) mark
 * interception kinds. Several members are aliases, so turning a value back into a name can give
 * either spelling.
 */
using System.ComponentModel.DataAnnotations;

namespace VALRETEC.Entity {
    /// <summary>
    /// 第三方帐号类型
    /// </summary>
    public enum ThirdPartyAccountType : byte {
        /// <summary>
        /// The zero value carries the all-interfaces label, so a default-initialized field shows
        /// that label wherever Display names are read.
        /// </summary>
        [Display(Name = "第三方接口(全部)")]
        None = 0,
        [Display( Name = "E邮宝" )]
        EUB = 1,
        [Display( Name = "中邮小包" )]
        ChinaPost = 2,
        [Display( Name = "DHL小包" )]
        DHLParcel = 3,
        [Display( Name = "钮门" )]
        Galsalin = 4,
        /// <summary>
        /// Hermes, KCO and K5 have no Display attribute, so only their member names are available
        /// as labels.
        /// </summary>
        Hermes = 5,
        [Display( Name = "华磊" )]
        HuaLei = 6,
        KCO = 7,
        K5 = 8,
        [Display( Name = "昊通国际" )]
        Zalmeria = 9,
        [Display( Name = "易仓" )]
        EC = 10,
        [Display( Name = "中邮小包(新)" )]
        ChinaPost2 = 11,
        [Display( Name = "飞鸟物流" )]
        Atlassian = 12,
        [Display( Name = "互联通" )]
        XMS = 13,
        [Display( Name = "速递" )]
        Ydhex = 14,
        /// <summary>
        /// 美云仓E邮宝
        /// </summary>
        [Display( Name = "美云仓" )]
        MeiYun = 15,
        /// <summary>
        /// 中邮小包（深圳跨境邮局）
        /// </summary>
        [Display( Name = "跨境物流" )]
        CrossBorder = 16,
        /// <summary>
        /// Values 1 to 44 run without gaps; 250 and 255 are set apart at the top of the byte range.
        /// </summary>
        [Display( Name = "ECPost" )]
        ECPost = 17,
        [Display( Name = "国际物流" )]
        Elitb = 18,
        [Display( Name = "钮门导入" )]
        GalsalinImport = 19,
        [Display( Name = "顺丰国际" )]
        SFExpress = 20,
        [Display( Name = "途邮供应链" )]
        Tuship = 21,
        [Display( Name = "恒达海外仓" )]
        HeDa = 22,
        [Display( Name = "一来物流" )]
        ELinex = 23,
        [Display( Name = "深圳邮局" )]
        SzPost = 24,
        [Display( Name = "绍克" )]
        SK = 25,
        [Display( Name = "Shaoke" )]
        Shaoke = 26,
        [Display( Name = "哲盟" )]
        Intelink = 27,
        [Display( Name = "哲盟POS" )]
        IntelinkPOS = 28,
        [Display( Name = "USPS ZDA" )]
        UspsZda = 29,
        [Display( Name = "ILine" )]
        ILine = 30,
        [Display( Name = "Hall" )]
        Hall = 31,
        [Display( Name = "易仓 - 新" )]
        Ec2 = 32,
        [Display( Name = "中邮小包v3" )]
        ChinaPost3 = 33,
        [Display( Name = "菜鸟物流" )]
        CaiNiao = 34,
        [Display( Name = "鑫成软件" )]
        XinCheng = 35,
        [Display( Name = "Fulfilment" )]
        Fulfilment = 36,
        [Display( Name = "青宸" )]
        QingChen = 37,
        [Display( Name = "GOFO" )]
        Gofo = 38,
        [Display( Name = "WT" )]
        WTOMS = 39,
        [Display( Name = "UU" )]
        UU = 40,
        /// <summary>
        /// CorpBill through 英国专线 take values 41 to 44 and, like Hermes, carry no Display attribute.
        /// </summary>
        CorpBill = 41, Parcelforce = 42, UPS = 43, 英国专线 = 44,
        /// <summary>
        /// These aliases add no new values: CHINA_POST is 2, ILineTest 30, Tushipo 21, both 华磊
        /// names 6 and 德国DHL 3. Parsing any of these names gives the base member, and ToString on
        /// those values may return either name.
        /// </summary>
        CHINA_POST = ChinaPost, ILineTest = ILine, Tushipo = Tuship, 华磊ABX = HuaLei, 华磊Winit = HuaLei, 德国DHL = DHLParcel,
        /// <summary>
        /// 拦截类型，内部使用
        /// </summary>
        [Display( Name = "内部" )]
        Inside = 250,
        /// <summary>
        /// 拦截类型
        /// </summary>
        [Display( Name = "拦截" )]
        Intercept = 255,
    }
}
