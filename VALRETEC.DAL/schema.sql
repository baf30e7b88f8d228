-- VALRETEC.DAL on PostgreSQL 15. Columns are named after the entities' properties; enums are stored as
-- integers; ExtDatas and Sender hold JSON text.

-- Orders: read as Invoice and as PrintOrder (Name is RName, TrackingNumber is LogisticsNo ...).
-- iID is the number inside the custom reference "VALRETECxx0000012345YQ".
CREATE TABLE Invoice (
    Id text PRIMARY KEY,
    iID serial UNIQUE,
    CustomerID int NOT NULL DEFAULT 0,
    CustomerOrderId text,
    RefOrderID text,
    OrderCode text,
    Channel text,
    SubChannel text,
    TrackingNumber text,
    Name text,
    Street text,
    City text,
    Province text,
    Country text,
    Postcode text,
    Phone text,
    Mobile text,
    Email text,
    TaxID text,
    Source text,
    ExtID text,
    Length int,
    Width int,
    Height int,
    DeclareAmount numeric NOT NULL DEFAULT 0,
    DeclareWeight numeric NOT NULL DEFAULT 0,
    ActualWeight numeric,
    RefID text,
    Sender text,
    ExtDatas text,
    CreateTime timestamp NOT NULL DEFAULT now()
);
CREATE INDEX ON Invoice (TrackingNumber);

CREATE TABLE InvoiceProduct (
    ID serial PRIMARY KEY,
    InvoiceID text NOT NULL REFERENCES Invoice ON DELETE CASCADE,
    Name text,
    GoodsCn text,
    GoodsEn text,
    HsCode text,
    Qtd int NOT NULL DEFAULT 0,
    Remark text,
    Sku text,
    SkuPriperties text,
    Unit text,
    UnitPrice numeric NOT NULL DEFAULT 0,
    TotalWeight numeric NOT NULL DEFAULT 0,
    Material text,
    Use text
);
CREATE INDEX ON InvoiceProduct (InvoiceID);

-- Weighing and costs of an order; also read as CostModel.
CREATE TABLE InvoiceWeight (
    ID text PRIMARY KEY,
    CustomerID int NOT NULL DEFAULT 0,
    LogisticsNo text,
    ActualWeight numeric,
    MeasuringWeight numeric,
    Volume text,
    VolumeWeight numeric,
    InputDate timestamp NOT NULL DEFAULT now(),
    YFCost numeric,
    PYCost numeric,
    YbpyCost numeric,
    YxPackCost numeric,
    MagnetismCost numeric,
    OLengthCost numeric,
    OWeightCost numeric,
    OtherCost numeric
);

-- Fee items of an order.
CREATE TABLE Bil_Income (
    OrderNo text NOT NULL,
    fk_code text,
    ic_amount numeric NOT NULL DEFAULT 0
);
CREATE INDEX ON Bil_Income (OrderNo);

-- Stored carrier labels; Type is LabelType.
CREATE TABLE PrintLabel (
    ID serial PRIMARY KEY,
    AccountType int NOT NULL,
    LabelNo text NOT NULL,
    CreateTime timestamp NOT NULL DEFAULT now()
);
CREATE INDEX ON PrintLabel (LabelNo);

CREATE TABLE PrintLabelContent (
    ID serial PRIMARY KEY,
    LabelID int NOT NULL REFERENCES PrintLabel ON DELETE CASCADE,
    Type smallint NOT NULL,
    Bytes bytea NOT NULL
);

CREATE TABLE Channel (
    ID text PRIMARY KEY,
    Type int NOT NULL DEFAULT 0
);

CREATE TABLE ChannelMap (
    MapID serial PRIMARY KEY,
    OriginalChannel text NOT NULL,
    MapChannel text NOT NULL,
    UsageRate smallint NOT NULL DEFAULT 100,
    EffectiveDate date NOT NULL DEFAULT current_date,
    IsEnabled boolean NOT NULL DEFAULT true
);

-- Carrier accounts; CemsKind is the channel an account serves. The typed views (EubAccount ...) keep
-- their settings in Ext1..Ext20.
CREATE TABLE ThirdPartyAccount (
    Id serial PRIMARY KEY,
    IsEnabled boolean NOT NULL DEFAULT true,
    AccountType int NOT NULL,
    SubmitWay int,
    PaperSize int,
    ChargeStatus int,
    CemsKind text,
    Priority int NOT NULL DEFAULT 0,
    Account text,
    SecretKey text,
    Ext1 text, Ext2 text, Ext3 text, Ext4 text, Ext5 text, Ext6 text, Ext7 text, Ext8 text, Ext9 text, Ext10 text,
    Ext11 text, Ext12 text, Ext13 text, Ext14 text, Ext15 text, Ext16 text, Ext17 text, Ext18 text, Ext19 text, Ext20 text,
    Weights text,
    LogisticsNoGetWay text,
    ChannelCode text,
    Countries text,
    Postcodes text,
    Dimensions text,
    MinWeight int,
    MaxWeight int,
    CustomerIDs text,
    UpdateTime timestamp
);

-- ApiKey is what a customer's calls are verified by; IsEnabled false refuses the customer.
CREATE TABLE Customer (
    CustomerID serial PRIMARY KEY,
    CustomerName text,
    ApiKey text,
    IsEnabled boolean
);

-- Billing source records. Timestamp numbers the rows in the order written (a changed row takes a new one),
-- so a sync resumes after the last one it saw.
CREATE TABLE GarmerexRecord (
    RecordID bigserial PRIMARY KEY,
    CustomerID int NOT NULL DEFAULT 0,
    CustomerName text,
    RecordDate date NOT NULL,
    OrderID text,
    LogisticsNo text,
    Channel text,
    CountryCn text,
    Country text,
    Postcode text,
    Qtd int NOT NULL DEFAULT 0,
    Weight numeric NOT NULL DEFAULT 0,
    Volume text,
    Timestamp bigserial UNIQUE
);

-- Source records deleted since the last sync (irid is their RecordID).
CREATE TABLE DelRecord (
    ID serial PRIMARY KEY,
    irid bigint NOT NULL
);

-- Priced billing records.
CREATE TABLE BiInvoiceRecord (
    RecordID bigint PRIMARY KEY,
    CustomerID int NOT NULL,
    CustomerName text,
    RecordDate date NOT NULL,
    OrderID text,
    LogisticsNo text,
    Channel text,
    ChannelType int NOT NULL,
    CountryCn text,
    Country text,
    Postcode text,
    Qtd int NOT NULL,
    Weight numeric NOT NULL,
    Volume text,
    FreightBase numeric NOT NULL,
    FreightOther numeric NOT NULL,
    FreightDiscount numeric NOT NULL,
    FreightAddedValue numeric NOT NULL,
    ActualFreight numeric,
    BasicDiscount numeric,
    BasicDiscountUnit int,
    OtherDiscount numeric,
    OtherDiscountUnit int,
    CostFreight numeric,
    CalculateTime timestamp,
    Timestamp bigint NOT NULL,
    ModifyTime timestamp NOT NULL
);

-- The source Timestamp that the next sync starts after (one row).
CREATE TABLE SyncTimestamp (
    Timestamp bigint NOT NULL
);

CREATE TABLE PickRecord (
    Ord_Client text,
    Ord_Date text,
    Ord_Driver text,
    Ord_Zone text
);

CREATE TABLE BiCommissionItem (
    Type int PRIMARY KEY,
    Rate numeric NOT NULL,
    Operator text,
    ModifyTime timestamp
);

CREATE TABLE BiPickerCommissionRecord (
    RecordDate int NOT NULL,
    CustomerID int NOT NULL,
    CustomerName text,
    Zone int,
    Picker text,
    TotalWeight numeric NOT NULL,
    ZoneCommission numeric,
    WeightCommission numeric,
    ModifyTime timestamp NOT NULL
);

CREATE TABLE BiPickerCommission (
    RecordYM int NOT NULL,
    Picker text,
    TotalCommission numeric,
    TotalWeight numeric,
    TotalQtd int,
    ModifyTime timestamp
);

-- Tracking events: ours under the order Id, the carrier's under its tracking number.
CREATE TABLE TrackRecord (
    ID serial PRIMARY KEY,
    OrderNo text NOT NULL,
    wpos smallint NOT NULL,
    cdate text,
    cplace text,
    cinfo text
);
CREATE INDEX ON TrackRecord (OrderNo);

-- Billing rules. A channel's setting, its discounts by destination and its freight formulas (weights in grams,
-- prices in hundredths); the customers' own discounts. CountryCn lists destinations separated by commas.
CREATE TABLE BiChannelSetting (
    Channel text PRIMARY KEY,
    FormulaMode int NOT NULL DEFAULT 0,
    Discount numeric,
    AddedValueA numeric, AddedValueB numeric, AddedValueC numeric, AddedValueD numeric, AddedValueE numeric
);

CREATE TABLE BiChannelDiscount (
    DiscountID serial PRIMARY KEY,
    Channel text NOT NULL,
    CountryCn text NOT NULL,
    Discount numeric,
    AddedValueA numeric, AddedValueB numeric, AddedValueC numeric, AddedValueD numeric, AddedValueE numeric,
    AddedModeA int NOT NULL DEFAULT 0, AddedModeB int NOT NULL DEFAULT 0, AddedModeC int NOT NULL DEFAULT 0,
    AddedModeD int NOT NULL DEFAULT 0, AddedModeE int NOT NULL DEFAULT 0
);

CREATE TABLE BiFreightFormula (
    ID bigserial PRIMARY KEY,
    Channel text NOT NULL,
    CountryCn text NOT NULL,
    BWeight int NOT NULL,
    EWeight int NOT NULL,
    Weightper int NOT NULL DEFAULT 0,
    Price int NOT NULL DEFAULT 0,
    TopPrice int NOT NULL DEFAULT 0,
    Type int NOT NULL DEFAULT 0,
    RegisteredPrice int,
    AddedValue int
);

CREATE TABLE BiCustomerDiscount (
    DiscountID serial PRIMARY KEY,
    Channel text NOT NULL,
    CustomerID int NOT NULL,
    BasicDiscount numeric NOT NULL DEFAULT 1,
    BasicDiscountUnit int NOT NULL DEFAULT 0,
    OtherDiscount numeric NOT NULL DEFAULT 1,
    OtherDiscountUnit int NOT NULL DEFAULT 0,
    AddedValueA numeric NOT NULL DEFAULT 0,
    AddedModeA int NOT NULL DEFAULT 0,
    MinWeight numeric,
    MaxWeight numeric,
    CountryCn text,
    PriorityLevel int NOT NULL DEFAULT 0,
    IsEffective boolean NOT NULL DEFAULT true,
    EffectiveDate date NOT NULL DEFAULT current_date
);

-- Order numbers recorded before an order is submitted, with the customer's order ID.
CREATE TABLE InvoiceNo (
    Id text PRIMARY KEY,
    OrderId text,
    CreateTime timestamp NOT NULL DEFAULT now()
);

-- External order APIs: a row whose api_code is a channel and whose api_status is 1 takes that channel's orders.
CREATE TABLE Config_ThirdApi (
    Id serial PRIMARY KEY,
    api_code text NOT NULL,
    api_name text,
    api_url text NOT NULL,
    api_key text,
    api_secret text,
    other_json text,
    api_status smallint NOT NULL DEFAULT 0,
    create_time timestamp NOT NULL DEFAULT now(),
    update_time timestamp NOT NULL DEFAULT now()
);
