-- 獎助學金撥款資料檔
CREATE TABLE cysalinPayDtl (
    cysalinYear int NOT NULL, cysalinApplyNo int NOT NULL, cysalinDecideNo int NOT NULL, cysalinPayYear int NOT NULL,
    cysalinPayNo int NOT NULL, cysalinApplySeq int NOT NULL, cysalinDecideSeq int NOT NULL,
    cysalinPayeeNo nvarchar(20), cysalinPayeeName nvarchar(50), cysalinOutlayYear int, cysalinOutlayCode nvarchar(20),
    cysalinBgtSourceCode nvarchar(20), cysalinAccKind nvarchar(10), cysalinBizCode nvarchar(20), cysalinMoney decimal(18, 2),
    cysalinMemo nvarchar(200), cysalinFinalKind nvarchar(10), cysalinFinalDate datetime, FK_VisaNo nvarchar(20),
    FK_DetailNo int, cysalinPlanCode nvarchar(20), cysalinExchNo nvarchar(20), cysalinExchMakeDate datetime,
    cysalinExchPassDate datetime, cysalinEstimateMoney decimal(18, 2), cysalinFee decimal(18, 2),
    cysalinPreMoney decimal(18, 2), cysalinCash decimal(18, 2), cysalinBgtDepCode nvarchar(20), tsbtemp nvarchar(50),
    cysalinPayNoMapping int, cysalinGroupNo int,
    PRIMARY KEY (cysalinYear, cysalinDecideNo, cysalinApplyNo, cysalinPayNo, cysalinApplySeq, cysalinPayYear, cysalinDecideSeq)
);
-- 年度取號
CREATE TABLE actWay (acwYear int NOT NULL PRIMARY KEY, acwNo bigint NOT NULL);
CREATE TABLE actPay (acmYear int, acmNo int, acpPayYear int, acpPayNo int);
CREATE TABLE actPayVisa (
    acmYear int, acmNo int, acpPayYear int, acpPayNo int, acvNo int, acmNo1 int, acvNo1 int, acmNo2 int, acvNo2 int,
    acvSubNo int, acmNoPrv int
);
CREATE TABLE cysalinApply (cysalinYear int, cysalinApplyNo int, cysalinKindNum nvarchar(10));
