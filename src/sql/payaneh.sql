-- Source (sales) and accounting database: StaticVariable.DatabaseName.
-- V_InvoiceArticlesPayane is a view of the sales system there; here it is a plain table.
CREATE SCHEMA IF NOT EXISTS "dbo";
CREATE SCHEMA IF NOT EXISTS "ACC";
CREATE SCHEMA IF NOT EXISTS "SLS";

CREATE TABLE "dbo"."V_InvoiceArticlesPayane" (
    "InvoiceArticleID" bigserial PRIMARY KEY,
    "InvoiceID" bigint NOT NULL,
    "InvoiceNo" bigint NOT NULL,
    "InvoiceDate" timestamp,
    "PersianDate" text,
    "InvoiceStatus" integer,
    "InvoiceTypeID" integer,
    "Inty" integer,
    "CustomerName" text,
    "CustomerTypeID" integer,
    "NationalID" text,
    "CustomerSSN" text,
    "CustomerPostalCode" text,
    "CustomerBuyAddress" text,
    "NesiehPrice" numeric,
    "Sstid" text,
    "WHArticleName" text,
    "GenArticleCode" text,
    "GenMeasureUnitName" text,
    "GenMeasureConversion" numeric,
    "InvoiceArticlesQty" numeric,
    "InvoiceArticlesUnitPrice" numeric,
    "InvoiceArticlesDiscount" numeric,
    "InvoiceTaxPercent" numeric,
    "InvoiceArticleTotalPrice" numeric
);

CREATE TABLE "dbo"."FiscalYear" (
    "FiscalYearId" integer PRIMARY KEY
);

CREATE TABLE "ACC"."Voucher" (
    "VoucherId" integer PRIMARY KEY,
    "Number" integer NOT NULL,
    "ReferenceNumber" integer NOT NULL,
    "Date" timestamp NOT NULL,
    "State" integer NOT NULL,
    "Version" integer NOT NULL,
    "Type" integer NOT NULL,
    "DailyNumber" integer NOT NULL,
    "Creator" integer NOT NULL,
    "CreationDate" timestamp NOT NULL,
    "LastModifier" integer NOT NULL,
    "LastModificationDate" timestamp NOT NULL,
    "IssuerSystem" integer NOT NULL,
    "FiscalYearRef" integer NOT NULL,
    "Description" text,
    "Description_En" text,
    FOREIGN KEY ("FiscalYearRef") REFERENCES "dbo"."FiscalYear" ("FiscalYearId")
);

CREATE TABLE "ACC"."VoucherItem" (
    "VoucherItemId" integer PRIMARY KEY,
    "VoucherRef" integer NOT NULL,
    "RowNumber" integer NOT NULL,
    "AccountSLRef" integer NOT NULL,
    "DLRef" integer,
    "Debit" numeric NOT NULL,
    "Credit" numeric NOT NULL,
    "IssuerEntityName" text,
    "IssuerEntityRef" integer NOT NULL,
    "Description" text,
    "Description_En" text,
    "Version" integer NOT NULL,
    FOREIGN KEY ("VoucherRef") REFERENCES "ACC"."Voucher" ("VoucherId")
);

CREATE TABLE "SLS"."Invoice" (
    "InvoiceId" integer PRIMARY KEY,
    "QuotationRef" integer,
    "CustomerPartyRef" integer NOT NULL,
    "CustomerRealName" text,
    "CustomerRealName_En" text,
    "SaleTypeRef" integer NOT NULL,
    "PartyAddressRef" integer,
    "Number" integer NOT NULL,
    "Date" timestamp NOT NULL,
    "CurrencyRef" integer NOT NULL,
    "SLRef" integer NOT NULL,
    "DeliveryLocationRef" integer NOT NULL,
    "State" integer NOT NULL,
    "Price" numeric NOT NULL,
    "PriceInBaseCurrency" numeric NOT NULL,
    "Discount" numeric,
    "DiscountInBaseCurrency" numeric,
    "Addition" numeric,
    "AdditionInBaseCurrency" numeric,
    "Tax" numeric,
    "TaxInBaseCurrency" numeric,
    "Duty" numeric,
    "DutyInBaseCurrency" numeric,
    "NetPriceInBaseCurrency" numeric NOT NULL,
    "Rate" numeric NOT NULL,
    "Version" integer NOT NULL,
    "Creator" integer NOT NULL,
    "CreationDate" timestamp NOT NULL,
    "LastModifier" integer NOT NULL,
    "LastModificationDate" timestamp NOT NULL,
    "FiscalYearRef" integer NOT NULL,
    "VoucherRef" integer,
    "BaseOnInventoryDelivery" boolean,
    "OrderRef" integer,
    "Agreements" text,
    "ShouldControlCustomerCredit" boolean NOT NULL,
    "Guid" text,
    "AdditionFactor_VatEffective" numeric NOT NULL,
    "AdditionFactorInBaseCurrency_VatEffective" numeric NOT NULL,
    "AdditionFactor_VatIneffective" numeric NOT NULL,
    "AdditionFactorInBaseCurrency_VatIneffective" numeric NOT NULL,
    "NetPrice" numeric,
    FOREIGN KEY ("VoucherRef") REFERENCES "ACC"."Voucher" ("VoucherId"),
    FOREIGN KEY ("FiscalYearRef") REFERENCES "dbo"."FiscalYear" ("FiscalYearId")
);

CREATE TABLE "SLS"."InvoiceItem" (
    "InvoiceItemID" integer PRIMARY KEY,
    "InvoiceRef" integer NOT NULL,
    "RowID" integer NOT NULL,
    "ItemRef" integer NOT NULL,
    "TracingRef" integer,
    "StockRef" integer,
    "Quantity" numeric NOT NULL,
    "SecondaryQuantity" numeric,
    "Fee" numeric NOT NULL,
    "Price" numeric NOT NULL,
    "PriceInBaseCurrency" numeric NOT NULL,
    "Discount" numeric NOT NULL,
    "DiscountInBaseCurrency" numeric NOT NULL,
    "PriceInfoDiscountRate" numeric NOT NULL,
    "PriceInfoPriceDiscount" numeric NOT NULL,
    "PriceInfoPercentDiscount" numeric NOT NULL,
    "CustomerDiscount" numeric NOT NULL,
    "CustomerDiscountRate" numeric NOT NULL,
    "Addition" numeric,
    "AdditionInBaseCurrency" numeric,
    "Tax" numeric,
    "TaxInBaseCurrency" numeric,
    "Duty" numeric,
    "DutyInBaseCurrency" numeric,
    "NetPriceInBaseCurrency" numeric NOT NULL,
    "Rate" numeric,
    "QuotationItemRef" integer,
    "Description" text,
    "Description_En" text,
    "DiscountInvoiceItemRef" integer,
    "ProductPackRef" integer,
    "ProductPackQuantity" numeric,
    "AggregateAmountDiscountRate" numeric NOT NULL,
    "AggregateAmountPriceDiscount" numeric NOT NULL,
    "AggregateAmountPercentDiscount" numeric NOT NULL,
    "OrderItemRef" integer,
    "AdditionFactor_VatEffective" numeric NOT NULL,
    "AdditionFactorInBaseCurrency_VatEffective" numeric NOT NULL,
    "AdditionFactor_VatIneffective" numeric NOT NULL,
    "AdditionFactorInBaseCurrency_VatIneffective" numeric NOT NULL,
    "NetPrice" numeric,
    FOREIGN KEY ("InvoiceRef") REFERENCES "SLS"."Invoice" ("InvoiceId")
);

-- spGetNextId hands out the keys of the accounting tables, one table name per row.
CREATE TABLE "dbo"."IdGenerator" (
    "TableName" text PRIMARY KEY,
    "LastId" integer NOT NULL
);

CREATE FUNCTION "dbo"."spGetNextId"(tablename text, incvalue integer) RETURNS integer AS $$
    INSERT INTO "dbo"."IdGenerator" ("TableName", "LastId") VALUES (tablename, incvalue)
    ON CONFLICT ("TableName") DO UPDATE SET "LastId" = "IdGenerator"."LastId" + incvalue
    RETURNING "LastId";
$$ LANGUAGE sql;

-- One fiscal year with its opening voucher: voucher numbers continue from the year's highest.
INSERT INTO "dbo"."FiscalYear" ("FiscalYearId") VALUES (1);
INSERT INTO "ACC"."Voucher" ("VoucherId", "Number", "ReferenceNumber", "Date", "State", "Version", "Type", "DailyNumber",
    "Creator", "CreationDate", "LastModifier", "LastModificationDate", "IssuerSystem", "FiscalYearRef", "Description", "Description_En")
VALUES (1, 1, 1, '2025-03-21', 1, 1, 1, 1, 1, '2025-03-21', 1, '2025-03-21', 0, 1, 'سند افتتاحیه', 'Opening');
INSERT INTO "dbo"."IdGenerator" ("TableName", "LastId") VALUES ('ACC.Voucher', 1);
