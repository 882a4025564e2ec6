/*
 * Runs the repository, tsbPayDtlService and braraToBase01 against the shared test database. xUnit
 * builds a new instance for each test, so the constructor empties the five tables and inserts the
 * four detail rows before every test. Results are compared by cysalinApplySeq, which runs 1 to 4
 * in vRows order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using braraTo.Biz;
using braraTo.Domain;
using braraTo.Repository;
using braraTo.Service;
using Xunit;

public class DbTests
{
    // Every key value differs from the others, so a swapped key matches nothing.
    static readonly cysalinPayDtl[] vRows = { Rows.Full(113, 5, 7, 114, 2, 1, 9), Rows.Full(113, 5, 7, 114, 2, 2, 9), Rows.Full(113, 5, 7, 114, 3, 3, 9), Rows.Full(112, 5, 7, 114, 2, 4, 9) };
    readonly cysalinPayDtlRepository vRepository = new cysalinPayDtlRepository(Db.Connection, Db.Provider);

    public DbTests()
    {
        Db.Run("DELETE FROM cysalinPayDtl; DELETE FROM actWay; DELETE FROM actPay; DELETE FROM actPayVisa; DELETE FROM cysalinApply;");
        foreach (cysalinPayDtl vRow in vRows) vRepository.Insert(vRow);
    }

    static string Seqs(List<cysalinPayDtl> pRows) => string.Join(",", pRows.Select(d => d.cysalinApplySeq));

    [Fact]
    public void GetSystemNoCountsEachYearOnItsOwn()
    {
        braraToBase01 vBiz = new braraToBase01();
        // 2025 starts its own count at 1 while 2024 goes on to 3. acwNo reads back as a 64-bit
        // integer, hence 3L.
        Assert.Equal(new[] { 1, 2, 1, 3 }, new[] { 2024, 2024, 2025, 2024 }.Select(y => vBiz.getSystemNo(y, Db.Connection)));
        Assert.Equal(3L, Db.One("SELECT acwNo FROM actWay WHERE acwYear = @p0", 2024));
    }

    [Fact]
    public void GetSystemNoPastIntRangeThrowsAndCommitsNothing()
    {
        // The stored counter sits at int.MaxValue, so the next number doesn't fit an int. The call
        // throws and the counter reads back unchanged.
        Db.Run("INSERT INTO actWay VALUES (@p0, @p1)", 2030, (long)int.MaxValue);
        Assert.Throws<OverflowException>(() => new braraToBase01().getSystemNo(2030, Db.Connection));
        Assert.Equal((long)int.MaxValue, Db.One("SELECT acwNo FROM actWay WHERE acwYear = @p0", 2030));
    }

    [Fact]
    public void DelPayDtlTakesTheRowsOfTheFiveKeys()
    {
        // Details 1 and 2 match all five keys. Detail 3 has pay number 3 and detail 4 has year
        // 112, so both stay.
        new braraToBase01().Del_cysalinPayDtl(113, 5, 7, 114, 2);
        Assert.Equal("3,4", Db.Seqs());
    }

    [Theory]
    [InlineData("Case", 1)]
    [InlineData("Gift", 2)]
    public void NoTriggerDeletesPayAndVisaOnlyForACase(string pKind, long pLeft)
    {
        // One actPay and one actPayVisa row belong to detail 1; the others to no detail being deleted.
        Db.Run(@"INSERT INTO cysalinApply VALUES (@p0, @p1, @p2);
INSERT INTO actPay VALUES (@p0, @p1, @p3, @p4); INSERT INTO actPay VALUES (@p0, @p1, @p3, @p5);
INSERT INTO actPayVisa VALUES (@p0, @p1, @p3, @p4, @p6, @p7, @p6, @p7, @p6, @p6, @p1);
INSERT INTO actPayVisa VALUES (@p0, @p1, @p3, @p4, @p8, @p7, @p6, @p7, @p6, @p6, @p1);", 113, 5, pKind, 114, 6, 8, 1, 9, 3);
        // Details 1 and 2 are deleted either way. With kind "Case", one actPay and one actPayVisa
        // row go as well; with "Gift", none do.
        new braraToBase01().Del_cysalinPayDtl_NoTrigger(113, 5, 7, 114, 2);
        Assert.Equal(pLeft, Db.One("SELECT COUNT(*) FROM actPay"));
        Assert.Equal(pLeft, Db.One("SELECT COUNT(*) FROM actPayVisa"));
        Assert.Equal("3,4", Db.Seqs());
    }

    [Fact]
    public void SelectFiltersByTheGivenKeysInKeyOrder()
    {
        Assert.Equal("1,2", Seqs(vRepository.Select(new cysalinPayDtl { cysalinYear = 113, cysalinPayNo = 2 })));
        Assert.Equal("3", Seqs(vRepository.Select(new cysalinPayDtl { cysalinApplySeq = 3, cysalinDecideSeq = 9 })));
        // An empty filter returns all four rows, with year 112's detail 4 first.
        Assert.Equal("4,1,2,3", Seqs(vRepository.Select(new cysalinPayDtl())));
    }

    [Fact]
    public void SelectAnyTakesTheCallersColumnsConditionAndOrder()
    {
        List<cysalinPayDtl> vFound = vRepository.SelectAny("cysalinApplySeq, cysalinMoney", "cysalinPayNo = 2", "cysalinApplySeq DESC");
        // pWHERE keeps pay number 2 (details 1, 2 and 4) and pORDER sorts them by seq descending.
        // The payee name stays null because only two columns are read. Empty strings mean no
        // column list, condition or order.
        Assert.Equal("4,2,1", Seqs(vFound));
        Assert.Equal(1204.5m, vFound[0].cysalinMoney);
        Assert.Null(vFound[0].cysalinPayeeName);
        Assert.Equal("4,1,2,3", Seqs(vRepository.SelectAny("", "", "")));
    }

    [Fact]
    public void InsertWritesEveryColumn()
    {
        cysalinPayDtl vNew = Rows.Full(114, 6, 8, 115, 1, 5, 2);
        Assert.Equal(1, vRepository.Insert(vNew));
        // Each row, read back by its own keys, must come back alone and with every field equal,
        // the new row included.
        foreach (cysalinPayDtl vRow in vRows.Append(vNew))
            Rows.AssertSameFields(vRow, Assert.Single(vRepository.Select(vRow)));
    }

    [Fact]
    public void UpdateChangesTheMatchedRowsAndPSetMovesAKey()
    {
        cysalinPayDtl vChanged = Rows.Full(113, 5, 7, 114, 2, 1, 9);
        vChanged.cysalinMoney = 99m;
        vChanged.tsbtemp = "new";
        Assert.Equal(1, vRepository.Update(vChanged, null, null));
        Rows.AssertSameFields(vChanged, vRepository.Select(vChanged)[0]);
        Rows.AssertSameFields(vRows[1], vRepository.Select(vRows[1])[0]);

        // The entity picks details 1 and 2, pWHERE narrows that to detail 2, and pSET moves its
        // pay number to 8.
        Assert.Equal(1, vRepository.Update(new cysalinPayDtl { cysalinYear = 113, cysalinPayNo = 2 }, "cysalinPayNo = 8", "cysalinApplySeq = 2"));
        Assert.Equal("2", Seqs(vRepository.Select(new cysalinPayDtl { cysalinPayNo = 8 })));
    }

    [Fact]
    public void DeleteTakesTheMatchedRowsAndPWhereNarrowsThem()
    {
        Assert.Equal(2, vRepository.Delete(new cysalinPayDtl { cysalinYear = 113, cysalinApplyNo = 5, cysalinDecideNo = 7, cysalinPayYear = 114, cysalinPayNo = 2 }, null));
        Assert.Equal("3,4", Db.Seqs());
        // Apply number 5 alone matches details 3 and 4, and pWHERE narrows that to detail 4.
        Assert.Equal(1, vRepository.Delete(new cysalinPayDtl { cysalinApplyNo = 5 }, "cysalinApplySeq = 4"));
        Assert.Equal("3", Db.Seqs());
    }

    [Fact]
    public void DeleteDataByKeysTakesOneRowOrNone()
    {
        tsbPayDtlService vService = new tsbPayDtlService(Db.Connection, Db.Provider);
        Assert.Equal(1, vService.DeleteDataByKeys(113, 7, 5, 2, 1, 114, 9));
        Assert.Equal("2,3,4", Db.Seqs());
        // Pay number 3 with seq 1 fits no row, since detail 3 has seq 3, so nothing is deleted and
        // 0 comes back.
        Assert.Equal(0, vService.DeleteDataByKeys(113, 7, 5, 3, 1, 114, 9));
        Assert.Equal("2,3,4", Db.Seqs());
    }
}
