// Example caller of the back end: registers SqlClient's provider, sets DataBaseExt's connection
// string, runs the schema, then calls each operation once. Argument: the connection string.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using AutoMapper;
using braraTo.Biz;
using braraTo.Domain;
using braraTo.Domain.DTOs;
using braraTo.Interface.AutoMapperProfile;
using braraTo.Repository;
using braraTo.Service;
using MyLibrary;

// args[0] must hold the connection string. The provider name both registers SqlClient and builds
// each repository.
string vConnection = args[0], vProvider = "System.Data.SqlClient";
// On .NET Core, DbProviderFactories knows no provider until one is registered, so this must come
// before any lookup by that name.
DbProviderFactories.RegisterFactory(vProvider, SqlClientFactory.Instance);
DataBaseExt.ConnectionString = vConnection;
// Runs all of schema.sql from the output folder as one query and drops the returned table.
DataBaseExt.SelectQueryData(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")), new SqlParameter[0]);
string Show(List<cysalinPayDtl> pRows) => string.Join("; ", pRows.Select(d => $"payNo {d.cysalinPayNo} seq {d.cysalinApplySeq} {d.cysalinPayeeName} {d.cysalinMoney}"));
object Count(string pTable) => DataBaseExt.SelectQueryData("SELECT COUNT(*) FROM " + pTable, new SqlParameter[0]).Rows[0][0];
// Every Row shares year 113, apply 5, decide 7, pay year 113 and decide seq 1. Row(2, 3), for
// example, gets payee Payee3 and money 3000.
cysalinPayDtl Row(int pPayNo, int pSeq) => new cysalinPayDtl { cysalinYear = 113, cysalinApplyNo = 5, cysalinDecideNo = 7, cysalinPayYear = 113, cysalinPayNo = pPayNo, cysalinApplySeq = pSeq, cysalinDecideSeq = 1, cysalinPayeeName = "Payee" + pSeq, cysalinMoney = 1000m * pSeq, cysalinPayNoMapping = 9 };

braraToBase01 vBiz = new braraToBase01();
// Arguments are evaluated left to right, so 2024 is counted twice before 2025, which keeps a count
// of its own.
Console.WriteLine($"getSystemNo: 2024 -> {vBiz.getSystemNo(2024, vConnection)}, {vBiz.getSystemNo(2024, vConnection)}; 2025 -> {vBiz.getSystemNo(2025, vConnection)}");

using cysalinPayDtlRepository vRepository = new cysalinPayDtlRepository(vConnection, vProvider);
Console.WriteLine("Insert: " + (vRepository.Insert(Row(1, 1)) + vRepository.Insert(Row(1, 2)) + vRepository.Insert(Row(2, 3))) + " rows");
Console.WriteLine("Select year 113, payNo 1: " + Show(vRepository.Select(new cysalinPayDtl { cysalinYear = 113, cysalinPayNo = 1 })));
// Money above 1500 leaves seq 2 (2000) and seq 3 (3000), printed 3 then 2. Columns outside the
// list stay null, so payee names print empty.
Console.WriteLine("SelectAny money > 1500, seq descending: " + Show(vRepository.SelectAny("cysalinPayNo, cysalinApplySeq, cysalinMoney", "cysalinMoney > 1500", "cysalinApplySeq DESC")));
cysalinPayDtl vChanged = Row(1, 1);
vChanged.cysalinPayeeName = "Renamed";
// Row(1, 1) carries the first insert's keys, so with null pSET and pWHERE only that row takes the
// new name.
Console.WriteLine("Update: " + vRepository.Update(vChanged, null, null) + " row -> " + Show(vRepository.Select(new cysalinPayDtl { cysalinApplySeq = 1 })));
Mapper.AddProfile(new cysalinPayDtlProfile());
cysalinPayDtlDTO vDTO = Mapper.Map<cysalinPayDtlDTO>(vChanged);
Console.WriteLine("Map: DTO " + vDTO.cysalinPayeeName + " " + vDTO.cysalinMoney + ", back " + Show(new List<cysalinPayDtl> { Mapper.Map<cysalinPayDtl>(vDTO) }));
// In the service's argument order these keys pick Row(2, 3): pay number 2, seq 3.
Console.WriteLine("DeleteDataByKeys: " + new tsbPayDtlService(vConnection, vProvider).DeleteDataByKeys(113, 7, 5, 2, 3, 113, 1) + " row");
// The entity matches seqs 1 and 2, and pWHERE narrows that to seq 2, leaving only the renamed seq
// 1.
Console.WriteLine("Delete payNo 1 where seq = 2: " + vRepository.Delete(new cysalinPayDtl { cysalinPayNo = 1 }, "cysalinApplySeq = 2") + " row; left " + Show(vRepository.SelectAny(null, null, null)));
vBiz.Del_cysalinPayDtl(113, 5, 7, 113, 1);
Console.WriteLine("Del_cysalinPayDtl: details left " + Count("cysalinPayDtl"));
vRepository.Insert(Row(1, 1));
// Kind "Case" is what DbTests ties to Del_cysalinPayDtl_NoTrigger also deleting actPay and
// actPayVisa rows. The last actPay value equals the detail's cysalinPayNoMapping of 9.
DataBaseExt.SelectQueryData("INSERT INTO cysalinApply VALUES (@y, @a, @k); INSERT INTO actPay VALUES (@y, @a, @y, @m);",
    new[] { new SqlParameter("@y", 113), new SqlParameter("@a", 5), new SqlParameter("@k", "Case"), new SqlParameter("@m", 9) });
vBiz.Del_cysalinPayDtl_NoTrigger(113, 5, 7, 113, 1);
Console.WriteLine("Del_cysalinPayDtl_NoTrigger on a Case: actPay left " + Count("actPay") + ", details left " + Count("cysalinPayDtl"));
