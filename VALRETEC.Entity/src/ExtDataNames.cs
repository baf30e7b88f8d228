namespace VALRETEC.Entity
{
    /// <summary>
    /// 附加数据名称。
    /// </summary>
    public static class ExtDataNames
    {
        /// <summary>
        /// 创建标签码。
        /// </summary>
        public const string CreateLabelCode = "CreateLabelCode";

        /// <summary>
        /// 转寄目的地。
        /// </summary>
        public const string LabelToCode = "LabelToCode";

        /// <summary>
        /// 收货账号编号。
        /// </summary>
        public const string PostAccountId = "PostAccountId";

        /// <summary>
        /// 收货账号名称。
        /// </summary>
        public const string PostAccountName = "PostAccountName";

        /// <summary>
        /// 收货账号地址。
        /// </summary>
        public const string PostAccountAddress = "PostAccountAddress";

        /// <summary>
        /// 退货邮局名称。
        /// </summary>
        public const string PostReturnPostOffice = "PostReturnPostOffice";

        /// <summary>
        /// 授权账号。
        /// </summary>
        public const string Account = "Account";

        /// <summary>
        /// 授权密钥。
        /// </summary>
        public const string SecretKey = "SecretKey";

        /// <summary>
        /// 标签地址（原文件形式）。
        /// </summary>
        public const string LabelUri = "LabelUri";

        /// <summary>
        /// 箱唛地址（原文件形式）。
        /// </summary>
        public const string BoxLabelUri = "BoxLabelUri";

        /// <summary>
        /// 标签尺寸 10X15|10X10(默认)。
        /// </summary>
        public const string LabelSize = "LabelSize";

        /// <summary>
        /// 远程编号。
        /// </summary>
        public const string OrderId = "OrderId";

        /// <summary>
        /// 远程地址。
        /// </summary>
        public const string ServiceUri = "ServiceUri";

        /// <summary>
        /// 标识。
        /// </summary>
        public const string UserToken = "UserToken";

        /// <summary>
        /// 物流模块标识。
        /// </summary>
        public const string LogisticsBiz = "LogisticsBiz";

        /// <summary>
        /// 日本邮政系统配置公司编号。
        /// </summary>
        public const string CorpBillid = "CorpBillid";

        /// <summary>
        /// 客户端应用程序编号。
        /// </summary>
        public const string ClientId = "ClientId";
        /// <summary>
        /// 授权码。
        /// </summary>
        public const string Token = "Token";

        /// <summary>
        /// 账号类型。
        /// </summary>
        public const string ThirdPartyAccountType = "ThirdPartyAccountType";

        /// <summary>
        ///API密钥。
        /// </summary>
        public const string AppKey = "AppKey";

        /// <summary>
        ///API账号。
        /// </summary>
        public const string AppToken = "AppToken";

        /// <summary>
        ///参考号。
        /// </summary>
        public const string ReferenceNo = "ReferenceNo";

        /// <summary>
        /// 标签尺寸 10X15|10X10(默认)。
        /// </summary>
        public const string PaperSize = "PaperSize";

        /// <summary>
        ///授权码（个人客户：插入你网站注册的邮政立邮宝的{用户编号}；大客户：使用总公司给的授权码Ec_Company_Id、长度在5位及5位以上 ）。
        /// </summary>
        public const string EcCompanyId = "EcCompanyId";

        /// <summary>
        ///标签类型。
        /// </summary>
        public const string LabelType = "LabelType";

        /// <summary>
        ///入仓方式。
        /// </summary>
        public const string SubmitWay = "SubmitWay";

        /// <summary>
        ///渠道单号。
        /// </summary>
        public const string ChannelHawbcode = "ChannelHawbcode";

        /// <summary>
        ///第三方软件应用编号。
        /// </summary>
        public const string AppID = "AppID";

        /// <summary>
        ///第三方软件密钥。
        /// </summary>
        public const string AppSecret = "AppSecret";

        /// <summary>
        ///返回的运单号。
        /// </summary>
        public const string WaybillNo = "WaybillNo";

        /// <summary>
        ///体积
        /// </summary>
        public const string Volume = "Volume";

        /// <summary>
        ///实际重量
        /// </summary>
        public const string ActualWeight = "ActualWeight";

        /// <summary>
        ///体积重量
        /// </summary>
        public const string VolumeWeight = "VolumeWeight";

        /// <summary>
        ///预付重费（元）
        /// </summary>
        public const string YFCost = "YFCost";

        /// <summary>
        ///偏僻费（元）
        /// </summary>
        public const string PYCost = "PYCost";

        /// <summary>
        ///燕保偏僻费
        /// </summary>
        public const string YbpyCost = "YbpyCost";

        /// <summary>
        ///代收货款（元）
        /// </summary>
        public const string DsysDate = "DsysDate";

        /// <summary>
        ///优鲜安心包费
        /// </summary>
        public const string YxPackCost = "YxPackCost";

        /// <summary>
        ///偏磁费
        /// </summary>
        public const string MagnetismCost = "MagnetismCost";

        /// <summary>
        ///超长费
        /// </summary>
        public const string OLengthCost = "OLengthCost";

        /// <summary>
        ///超重费
        /// </summary>
        public const string OWeightCost = "OWeightCost";

        /// <summary>
        ///其它费
        /// </summary>
        public const string OtherCost = "OtherCost";

        /// <summary>
        ///始发地三字码
        /// </summary>
        public const string DirectionCode = "DirectionCode";

        /// <summary>
        ///代理商订单号
        /// </summary>
        public const string AgentMailno = "AgentMailno";
        /// <summary>
        ///追踪号
        /// </summary>
        public const string TrackingNo = "TrackingNo";
        /// <summary>
        ///订单备注
        /// </summary>
        public const string Note = "Note";
        /// <summary>
        ///用户名
        /// </summary>
        public const string UserName = "UserName";
        /// <summary>
        ///密码
        /// </summary>
        public const string PassWord = "PassWord";
        /// <summary>
        ///服务器
        /// </summary>
        public const string ServerHost = "ServerHost";

        /// <summary>
        ///密钥
        /// </summary>
        public const string PrivateKey = "PrivateKey";

        /// <summary>
        ///客户代码
        /// </summary>
        public const string CustomerCode = "CustomerCode";

        ///<summary>
        ///面单文件类型
        ///</summary>
        public const string LabelFileType = "LabelFileType";

        /// <summary>
        ///面单内容类型
        /// </summary>
        public const string LabelContentType = "LabelContentType";
        /// <summary>
        ///退件目的地
        /// </summary>
        public const string ReturnTo = "ReturnTo";

        /// <summary>
        /// 服务器返回的扩展内容
        /// </summary>
        public const string ExtInfo = "ExtInfo";

        /// <summary>
        /// 服务器返回的扩展内容2(后面新增).
        /// </summary>
        public const string ExtInfo2 = "ExtInfo2";

        /// <summary>
        /// 快递单号，用于区域报价系统追踪.
        /// </summary>
        public const string ShippingNum = "ShippingNum";

        /// <summary>
        /// 是否下载临时标签.
        /// </summary>
        public const string TempLabel = "TempLabel";

        /// <summary>
        /// ChannelCode.
        /// </summary> 
        public const string ChannelCode = "ChannelCode";

        /// <summary>
        /// Endpoint.
        /// </summary>
        public const string Endpoint = "Endpoint";

        /// <summary>
        /// 是否启用自定义标签。
        /// </summary>
        public const string IsCustomLabel = "IsCustomLabel";

        /// <summary>
        /// 订单Token。
        /// </summary>
        public const string OrderToken = "OrderToken";

        /// <summary>
        /// 自动获取运单号。
        /// </summary>
        public const string IsGetLogisticsNo = "IsGetLogisticsNo";

        /// <summary>
        /// 获取单号字段类型。
        /// </summary>
        public const string LogisticsNoField = "LogisticsNoField";

        /// <summary>
        /// 申报的计量单位
        /// </summary>
        public const string MeasuringWeight = "MeasuringWeight";
    }
}
