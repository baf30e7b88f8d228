-- Example rows for VALRETEC.Example: billing rules, a month (2024-03) of source records, receipts and orders.
-- Loaded with psql into the database that scripts/start-db has just made (see README).

INSERT INTO Customer (CustomerID, CustomerName) VALUES (1, '深圳小店'), (2, '义乌商行');
ALTER SEQUENCE customer_customerid_seq RESTART WITH 3;

-- Channel types: 10 小包, 14 DHL. Formula modes: 0 钮门, 2 钮门 - 基价折扣. Formula types: 0 速查, 2 增量, 3 直乘.
INSERT INTO Channel (ID, Type) VALUES ('香港小包', 10), ('DHL', 14);
INSERT INTO BiChannelSetting (Channel, FormulaMode, Discount) VALUES ('香港小包', 0, 0.95), ('DHL', 2, 0.8);
INSERT INTO BiChannelDiscount (Channel, CountryCn, Discount, AddedValueA) VALUES ('香港小包', '英国', 0.9, 1);
INSERT INTO BiFreightFormula (Channel, CountryCn, BWeight, EWeight, Weightper, Price, TopPrice, Type, RegisteredPrice, AddedValue) VALUES
    ('香港小包', '美国，英国，德国', 0, 2000, 1000, 9000, 0, 3, 1800, NULL),
    ('DHL', '美国，英国', 0, 500, 0, 12000, 0, 0, NULL, NULL),
    ('DHL', '美国，英国', 500, 30000, 500, 3000, 12000, 2, NULL, 500);
INSERT INTO BiCustomerDiscount (Channel, CustomerID, BasicDiscount, PriorityLevel, EffectiveDate) VALUES ('香港小包', 1, 0.85, 1, '2024-01-01');

INSERT INTO GarmerexRecord (CustomerID, CustomerName, RecordDate, OrderID, LogisticsNo, Channel, CountryCn, Country, Postcode, Qtd, Weight) VALUES
    (1, '深圳小店', '2024-03-05', 'VT24030001', 'LN1001', 'DHL', '美国', 'US', '10001', 1, 1.2),
    (1, '深圳小店', '2024-03-05', 'VT24030002', 'LN1002', '香港小包', '英国', 'GB', 'E1 6AN', 2, 0.35),
    (1, '深圳小店', '2024-03-12', 'VT24030003', 'LN1003', '香港小包', '美国', 'US', '94105', 1, 0.8),
    (2, '义乌商行', '2024-03-06', 'VT24030004', 'LN1004', '香港小包', '德国', 'DE', '10115', 1, 1.5),
    (2, '义乌商行', '2024-03-06', 'VT24030005', 'LN1005', 'DHL', '英国', 'GB', 'SW1A 1AA', 3, 0.4);

-- A record priced earlier whose source row has since been deleted.
INSERT INTO BiInvoiceRecord (RecordID, CustomerID, RecordDate, OrderID, ChannelType, Qtd, Weight, FreightBase, FreightOther, FreightDiscount,
    FreightAddedValue, ActualFreight, Timestamp, ModifyTime) VALUES (99, 2, '2024-03-01', 'VT24020099', 10, 1, 0.5, 45, 18, 59.85, 0, 59.85, 0, now());
INSERT INTO DelRecord (irid) VALUES (99);

-- Picker commission rates: 10 per kilogram, 20-22 per receipt in zones A-C.
INSERT INTO BiCommissionItem (Type, Rate) VALUES (10, 0.5), (20, 2), (21, 1.5), (22, 1);
INSERT INTO PickRecord (Ord_Client, Ord_Date, Ord_Driver, Ord_Zone) VALUES
    ('深圳小店', '2024-03-05', '张三', 'A'), ('深圳小店', '2024-03-05', '李四', 'B'),
    ('义乌商行', '2024-03-06', '张三', 'C'), ('义乌商行', '2024-03-07', '李四', 'A');

INSERT INTO Invoice (Id, CustomerID, Channel, TrackingNumber, Name, Country, Postcode, DeclareWeight, CreateTime) VALUES
    ('VT24030001', 1, 'DHL', 'LN1001', 'Ann Lee', 'US', '10001', 1.1, '2024-03-04 10:20'),
    ('VT24030002', 1, '香港小包', 'LN1002', 'Tom Hart', 'GB', 'E1 6AN', 0.3, '2024-03-04 11:05');
INSERT INTO InvoiceProduct (InvoiceID, Name, Qtd, TotalWeight) VALUES ('VT24030001', 'Phone case', 1, 1.1), ('VT24030002', 'Scarf', 2, 0.3);
INSERT INTO InvoiceWeight (ID, CustomerID, LogisticsNo, ActualWeight, MeasuringWeight, YFCost, OtherCost, InputDate) VALUES
    ('VT24030001', 1, 'LN1001', 1.2, 1.2, 168, 0, '2024-03-05 09:30');
INSERT INTO Bil_Income (OrderNo, fk_code, ic_amount) VALUES ('VT24030001', '运费', 168), ('VT24030001', '附加费', 5);
INSERT INTO TrackRecord (OrderNo, wpos, cdate, cplace, cinfo) VALUES
    ('VT24030001', 1, '2024-03-05 09:30', '深圳', '收货'), ('VT24030001', 2, '2024-03-06 18:00', '深圳', '交航');
