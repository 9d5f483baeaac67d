// Stand-in for the business server and its Oracle database (not part of the program): a minimal API over a
// SQLite file. /data/query runs the program's Oracle SQL, translated where SQLite differs; every other endpoint
// is one of the business calls the program posts, reading and writing the same tables.
// Start: dotnet run --project stubs/Server -- --urls http://127.0.0.1:8011 [--db FILE]  (or env FENLERA_DB=FILE);
// a missing file is created from schema.sql and seed.sql.
using System.Globalization;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using static Db;

// Each route is registered through Post, which runs all requests one at a time under a single
// lock, each with its own connection and transaction; the Db helpers rewrite the Oracle text
// before SQLite runs it and shape the values as Oracle returns them.
var builder = WebApplication.CreateBuilder(args);
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.WebHost.ConfigureKestrel(k => k.Limits.MinRequestBodyDataRate = null);
var app = builder.Build();
Db.Path = System.IO.Path.GetFullPath(app.Configuration["db"] ?? Environment.GetEnvironmentVariable("FENLERA_DB")
    ?? System.IO.Path.Combine(AppContext.BaseDirectory, "fenlera.db"));
if (!File.Exists(Db.Path))
{
    using var db = Open();
    foreach (var file in new[] { "schema.sql", "seed.sql" })
    {
        new SqliteCommand(File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, file)), db).ExecuteNonQuery();
    }
}
var options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
var gate = new object();

// Every call: one JSON body, one transaction, one {status, message, data} answer; an exception answers its message.
void Post(string path, Func<JsonElement, SqliteConnection, object?> handle) => app.MapPost(path, async (HttpRequest request) =>
{
    var text = await new StreamReader(request.Body).ReadToEndAsync();
    try
    {
        var body = string.IsNullOrWhiteSpace(text) ? default : JsonDocument.Parse(text).RootElement;
        lock (gate)
        {
            using var db = Open();
            Run(db, "begin");
            var answer = handle(body, db);
            Run(db, "commit");
            return Results.Json(answer is Answer a ? new { status = "success", message = a.Message, data = a.Data }
                : new { status = "success", message = "", data = answer }, options);
        }
    }
    catch (Exception e)
    {
        return Results.Json(new { status = "error", message = e.Message, data = (object?)null }, options);
    }
});

Post("/data/query", (b, db) =>
{
    using var reader = Command(db, S(b, "sql") ?? "", F(b, "args").ValueKind == JsonValueKind.Array
        ? F(b, "args").EnumerateArray().Select(Plain).ToArray() : []).ExecuteReader();
    var columns = Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetName(i).ToUpperInvariant()).ToList();
    var rows = new List<object?[]>();
    // Unlike Oracle, where only DATE columns give dates, any text value here shaped like a
    // yyyy-MM-dd date, with or without a time, comes back as a date, even from a text column.
    while (reader.Read())
    {
        // Oracle's DATE columns come back as dates.
        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => Value(reader.GetValue(i))).Select(v => v is string s
            && Regex.IsMatch(s, @"^\d{4}-\d\d-\d\d( \d\d:\d\d:\d\d)?$") ? DateTime.Parse(s, CultureInfo.InvariantCulture) : v).ToArray());
    }
    return new { columns, rows };
});

Post("/data/config/privder/api", (b, db) => Rows(db, "select name, api_code as code from t_provider_api where status = 1 order by id"));

Post("/data/config/tracking/network", (b, db) => Rows(db, "select name from t_tracking_network order by id").Select(r => r["name"]));

Post("/config/add", (b, db) => Run(db, "insert into t_config (key, value) values (?, ?)", S(b, "key") ?? throw new Exception("缺少 key"), S(b, "value")));

Post("/config/update", (b, db) => Need(Run(db, "update t_config set value = ? where key = ?", S(b, "value"), S(b, "key")), $"配置 {S(b, "key")} 不存在"));

Post("/currency/update", (b, db) => b.EnumerateArray().Sum(c =>
    Run(db, "update t_currency set exchange_rate = ? where name = ?", N(c, "exchangeRate"), S(c, "name")) > 0 ? 1
        : Run(db, "insert into t_currency (name, exchange_rate) values (?, ?)", S(c, "name") ?? throw new Exception("缺少币种"), N(c, "exchangeRate"))));

Post("/role/add", (b, db) => string.IsNullOrWhiteSpace(S(b, "name")) ? throw new Exception("缺少角色名称")
    : Scalar(db, "insert into t_role (name, description, permission, status, create_date) values (?, ?, '', 1, datetime('now', 'localtime')) returning id",
        S(b, "name")!.Trim(), S(b, "description")));

Post("/role/update", (b, db) => Need(Run(db, "update t_role set permission = ?, modify_date = datetime('now', 'localtime') where id = ?",
    S(b, "permission") ?? "", N(b, "id")), $"角色 {S(b, "id")} 不存在"));

Post("/mainwaybill/add", (b, db) =>
{
    var typeId = N(b, "serviceTypeId");
    if (typeId != null && Scalar(db, "select id from t_service_type where id = ?", typeId) == null)
    {
        throw new Exception($"服务类型 {S(b, "serviceTypeId")} 不存在");
    }
    var providerId = N(b, "serviceProviderId") ?? Scalar(db, "select service_provider_id from t_service_type where id = ?", typeId);
    if (providerId == null && typeId == null)
    {
        throw new Exception("请选择服务商");
    }
    var day = DateTime.Now.ToString("yyyyMMdd");
    var number = $"MWB{day}{Scalar(db, "select ifnull(max(cast(substr(mwb_num, 12) as integer)), 0) + 1 from t_main_waybill where mwb_num like ?", $"MWB{day}%"):000}";
    var id = Scalar(db, @"insert into t_main_waybill (mwb_num, out_date, out_site, service_type_id, service_provider_id, status, memo, create_date)
        values (?, date('now', 'localtime'), ?, ?, ?, 1, ?, datetime('now', 'localtime')) returning id", number, S(b, "outSite"), typeId, providerId, S(b, "memmo"));
    return new Answer(id, number);
});

Post("/mainwaybill/delete", (b, db) => b.EnumerateArray().Sum(w =>
{
    var status = Scalar(db, "select status from t_main_waybill where id = ?", N(w, "id")) ?? throw new Exception($"主单 {S(w, "id")} 不存在");
    if (Convert.ToInt64(status) == 2)
    {
        throw new Exception($"主单 {S(w, "id")} 已完成，不能删除");
    }
    Run(db, "delete from t_main_waybill_item where mwb_id = ?", N(w, "id"));
    return Run(db, "delete from t_main_waybill where id = ?", N(w, "id"));
}));

Post("/mainwaybill/addItem", (b, db) => AddItem(db, b));

Post("/mainwaybill/addBatchItem", (b, db) =>
{
    var answers = b.EnumerateArray().Select(i => (No: S(i, "waybillNum"), Code: (int)AddItem(db, i).Data!)).ToList();
    return new Answer(answers.Count(a => a.Code is 100 or 5), string.Join(",", answers.Where(a => a.Code is not (100 or 5)).Select(a => $"{a.No}:{a.Code}")));
});

// Each entry is one scanned piece: it is taken off its waybill's row, and a row with no piece left is deleted.
Post("/mainwaybill/deleteItem", (b, db) => b.EnumerateArray().Sum(i =>
{
    const string open = "(waybill_num = ?1 or transfer_num = ?1) and mwb_id in (select id from t_main_waybill where status = 1)";
    var changed = Run(db, $"update t_main_waybill_item set piece = piece - 1 where {open}", S(i, "id"));
    Run(db, $"delete from t_main_waybill_item where piece <= 0 and {open}", S(i, "id"));
    return changed;
}));

Post("/mainwaybill/finish", (b, db) =>
{
    var waybill = Row(db, @"select status, (select count(*) from t_main_waybill_item i where i.mwb_id = t.id) items,
        (select count(*) from t_main_waybill_item i join t_order o on o.waybill_num = i.waybill_num where i.mwb_id = t.id and i.piece < ifnull(o.pieces, 1)) short
        from t_main_waybill t where id = ?", N(b, "id")) ?? throw new Exception($"主单 {S(b, "id")} 不存在");
    if (Convert.ToInt64(waybill["status"]) == 2)
    {
        return 3;
    }
    // Empty, or an order with pieces still to scan.
    if (Convert.ToInt64(waybill["items"]) == 0 || Convert.ToInt64(waybill["short"]) > 0)
    {
        return 2;
    }
    Run(db, "update t_main_waybill set status = 2, modify_date = datetime('now', 'localtime') where id = ?", N(b, "id"));
    return 100;
});

Post("/order/addByPre", (b, db) =>
{
    var no = S(b, "waybillNum");
    var pre = Row(db, @"select p.*, m.price_list_id, m.volumetric_method, m.volumetric_ratio, m.volumetric_type, m.volumetric_validated
        from t_order_pre p left join t_express_model m on m.code = coalesce(p.express_model_code, ?1) where p.waybill_num = ?2 or p.transfer_num = ?2",
        S(b, "ExpressModelCode"), no) ?? throw new Exception($"{no} 没有预报");
    if (Intercepted(db, pre["waybill_num"], pre["transfer_num"]))
    {
        return new { code = 2, value = (object?)null };
    }
    var orderId = Scalar(db, "select id from t_order where id = ? or waybill_num = ?", pre["order_id"], pre["waybill_num"]);
    if (orderId != null)
    {
        return new { code = 100, value = orderId };
    }
    double[] size = [N(b, "length") ?? 0, N(b, "width") ?? 0, N(b, "height") ?? 0];
    var sized = size.All(d => d > 0);
    if (!sized && D(pre["volumetric_validated"]) == 1)
    {
        return new { code = -1, value = (object?)null };
    }
    var price = Row(db, "select * from t_price where id = ? and status = 1", pre["price_list_id"]);
    if (price == null)
    {
        return new { code = 3, value = (object?)null };
    }
    var scale = N(b, "scaleWeight") ?? D(pre["weight"]) ?? 0;
    double? volume = sized && D(pre["volumetric_method"]) > 0 ? Math.Round(size[0] * size[1] * size[2] / D(pre["volumetric_method"])!.Value, 3) : null;
    var weight = Math.Round(D(pre["volumetric_type"]) == 1 && volume > scale ? scale + (volume.Value - scale) * (D(pre["volumetric_ratio"]) ?? 1) : scale, 3);
    var amount = Math.Round((weight * (D(price["unit_price"]) ?? 0) + (D(price["customs_fee"]) ?? 0) + (D(price["fuel_fee"]) ?? 0)) * (D(price["discount"]) ?? 1), 2);
    var rules = (Scalar(db, "select value from t_config where key = 'transfernum.rule'") as string ?? "").Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    var transfer = pre["transfer_num"] ?? rules.Select(r => Regex.Match((string)pre["waybill_num"]!, r)).Where(m => m.Success)
        .Select(m => m.Groups.Count > 1 ? m.Groups[1].Value : m.Value).FirstOrDefault();
    var id = Scalar(db, @"insert into t_order (client_id, des, service_type_id, express_model_code, waybill_num, transfer_num, pieces, length, width, height,
        scale_weight, volumetric_weight, weight, total_amount, oper_memo, create_date)
        values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, datetime('now', 'localtime')) returning id",
        pre["client_id"], S(b, "des") ?? pre["des"], pre["service_type_id"], pre["express_model_code"] ?? S(b, "ExpressModelCode"), pre["waybill_num"], transfer,
        pre["pieces"] ?? 1L, N(b, "length"), N(b, "width"), N(b, "height"), scale, volume, weight, amount, S(b, "memo"));
    Run(db, "update t_order_pre set order_id = ? where id = ?", id, pre["id"]);
    return new { code = sized ? 100 : 1, value = id };
});

Post("/order/addImage", (b, db) => Scalar(db, "select id from t_order where id = ?", N(b, "id")) == null ? throw new Exception($"订单 {S(b, "id")} 不存在")
    : string.IsNullOrEmpty(S(b, "base64")) ? throw new Exception("没有照片")
    : Scalar(db, "insert into t_order_image (order_id, image, create_date) values (?, ?, datetime('now', 'localtime')) returning id", N(b, "id"), S(b, "base64")));

Post("/orderAbnormal/add", (b, db) => string.IsNullOrWhiteSpace(S(b, "no")) ? throw new Exception("缺少单号")
    : Convert.ToString(Scalar(db, @"insert into t_order_abnormal (waybill_num, order_id, reason, status, create_date)
        values (?1, (select id from t_order where waybill_num = ?1 or transfer_num = ?1), ?2, 1, datetime('now', 'localtime')) returning id",
        S(b, "no")!.Trim(), S(b, "reason"))));

Post("/label", (b, db) =>
{
    var order = Row(db, @"select o.*, d.code from t_order o left join t_des d on d.name = o.des or d.code = o.des
        where o.waybill_num = ?1 or o.transfer_num = ?1", S(b, "waybillNum")) ?? throw new Exception($"{S(b, "waybillNum")} 没有订单");
    return Pdf(S(b, "size"), [S(b, "labelName") ?? S(b, "type") ?? "LABEL", $"Waybill No: {order["waybill_num"]}", $"Transfer No: {order["transfer_num"]}",
        $"Destination: {order["code"] ?? order["des"]}", $"Express model: {order["express_model_code"]}", $"Weight: {order["weight"]} kg   Pieces: {order["pieces"]}",
        $"Size: {S(b, "size")}   Source: {S(b, "source")}"]);
});

app.Run();

// Adds a waybill's order to a main waybill and answers the code ScanViewModel reads (the item's id is the message).
static Answer AddItem(SqliteConnection db, JsonElement request)
{
    var waybill = Row(db, "select id, status, service_type_id from t_main_waybill where id = ?", N(request, "waybillId"));
    if (waybill == null || D(waybill["status"]) != 1)
    {
        return new Answer(7, "");
    }
    var order = Row(db, "select * from t_order where waybill_num = ?1 or transfer_num = ?1", S(request, "waybillNum"))
        ?? throw new Exception($"{S(request, "waybillNum")} 没有订单");
    if (D(Scalar(db, "select count(*) from t_main_waybill_item where waybill_num = ? and mwb_id <> ?", order["waybill_num"], waybill["id"])) > 0)
    {
        return new Answer(4, "");
    }
    // One row per waybill of the main waybill; its piece counts the pieces scanned so far.
    var item = Row(db, "select id, piece from t_main_waybill_item where waybill_num = ? and mwb_id = ?", order["waybill_num"], waybill["id"]);
    var here = D(item?["piece"]) ?? 0;
    var pieces = D(order["pieces"]) ?? 1;
    if (here >= pieces)
    {
        return new Answer(3, "");
    }
    if (Intercepted(db, order["waybill_num"], order["transfer_num"]))
    {
        return new Answer(2, "");
    }
    var left = Scalar(db, @"select c.credit_limit - ifnull((select sum(o.total_amount) from t_order o where o.client_id = c.id and not exists
        (select 1 from t_client_bill b join t_client_bill_item i on b.id = i.bill_id where i.waybill_num = o.waybill_num and b.status <> 0)), 0)
        from t_client c where c.id = ? and c.credit_limit is not null", order["client_id"]);
    if (D(left) < 0)
    {
        return new Answer(1, "");
    }
    if (waybill["service_type_id"] != null && D(waybill["service_type_id"]) != D(order["service_type_id"]))
    {
        return new Answer(6, "");
    }
    var id = item?["id"] ?? Scalar(db, @"insert into t_main_waybill_item (mwb_id, waybill_num, transfer_num, package_num, piece, create_date)
        values (?, ?, ?, ?, 0, datetime('now', 'localtime')) returning id", waybill["id"], order["waybill_num"], order["transfer_num"], S(request, "packageNum"));
    Run(db, "update t_main_waybill_item set piece = piece + 1 where id = ?", id);
    // 5 only for the piece that completes an order of more than one piece.
    return new Answer(pieces > 1 && here + 1 == pieces ? 5 : 100, Convert.ToString(id)!);
}

static bool Intercepted(SqliteConnection db, object? number, object? transfer) =>
    D(Scalar(db, "select count(*) from t_order_intercept where status != 0 and waybill_num in (?, ?)", number, transfer)) > 0;

// A one-page PDF (Helvetica, so text outside ASCII shows as '?'); the page is the size "W x H" in mm, 100 x 150 by default.
static string Pdf(string? size, string[] lines)
{
    var match = Regex.Match(size ?? "", @"(\d+)\D+(\d+)");
    var (width, height) = match.Success ? (int.Parse(match.Groups[1].Value) * 72 / 25.4, int.Parse(match.Groups[2].Value) * 72 / 25.4) : (283.5, 425.2);
    var text = new StringBuilder(FormattableString.Invariant($"BT /F1 11 Tf 15 TL 14 {height - 28:0} Td"));
    foreach (var line in lines)
    {
        text.Append(" (").Append(string.Concat(line.Select(c => c > 126 ? "?" : c is '(' or ')' or '\\' ? "\\" + c : c.ToString()))).Append(") Tj T*");
    }
    text.Append(" ET");
    string[] objects = ["<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
        FormattableString.Invariant($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {width:0} {height:0}] /Resources << /Font << /F1 5 0 R >> >> /Contents 4 0 R >>"),
        $"<< /Length {text.Length} >>\nstream\n{text}\nendstream", "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"];
    var pdf = new StringBuilder("%PDF-1.4\n");
    var offsets = new List<int>();
    for (var i = 0; i < objects.Length; i++)
    {
        offsets.Add(pdf.Length);
        pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
    }
    var xref = pdf.Length;
    pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
    offsets.ForEach(o => pdf.Append($"{o:D10} 00000 n \n"));
    pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
    return Convert.ToBase64String(Encoding.ASCII.GetBytes(pdf.ToString()));
}

record Answer(object? Data, string Message);

static class Db
{
    public static string Path = "";
    const RegexOptions I = RegexOptions.IgnoreCase;

    // The connection, with the Oracle functions the program's SQL calls.
    public static SqliteConnection Open()
    {
        var db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path, DefaultTimeout = 60, Pooling = false }.ToString());
        db.Open();
        // The nlssort function here ignores its second argument and always uses the zh-CN
        // collation key, whereas Oracle uses the sort named in that argument; a non-text first
        // argument passes through unchanged.
        db.CreateFunction("nvl", (object? a, object? b) => Value(a) ?? Value(b));
        // NLS_SORT=SCHINESE_PINYIN_M: text sorts by the zh-CN collation's sort key, which orders by pinyin.
        db.CreateFunction("nlssort", (object? a, object? b) => Value(a) is string s ? Pinyin.GetSortKey(s).KeyData : Value(a));
        return db;
    }

    static readonly CompareInfo Pinyin = CultureInfo.GetCultureInfo("zh-CN").CompareInfo;

    // Oracle's text made SQLite's: ? become @p1.., a top-level (+) outer join becomes a LEFT JOIN. String literals
    // are left alone.
    public static string Translate(string sql)
    {
        var literals = new List<string>();
        sql = Regex.Replace(sql, "'(?:[^']|'')*'", m => { literals.Add(m.Value); return $"\u0001{literals.Count - 1}\u0002"; });
        var n = 0;
        sql = Regex.Replace(sql, @"\?(\d*)", m => "@p" + (m.Groups[1].Value != "" ? m.Groups[1].Value : ++n));
        sql = OuterJoins(sql);
        return Regex.Replace(sql, "\u0001(\\d+)\u0002", m => literals[int.Parse(m.Groups[1].Value)]);
    }

    // The text with everything inside parentheses blanked, so keywords found in it are at the top level.
    static string Mask(string sql)
    {
        var masked = sql.ToCharArray();
        for (int i = 0, depth = 0; i < sql.Length; i++)
        {
            depth -= sql[i] == ')' ? 1 : 0;
            masked[i] = depth > 0 ? ' ' : sql[i];
            depth += sql[i] == '(' ? 1 : 0;
        }
        return new string(masked);
    }

    /// <summary>
    /// Oracle accepts (+) in any query block. This stub rewrites only the conditions of the first
    /// top-level from ... where, split at top-level and, and it returns the text unchanged when
    /// that query has no top-level where.
    /// </summary>
    static string OuterJoins(string sql)
    {
        var masked = Mask(sql);
        var from = Regex.Match(masked, @"\bfrom\b", I);
        var where = Regex.Match(masked, @"\bwhere\b", I);
        if (!sql.Contains("(+)") || !from.Success || !where.Success)
        {
            return sql;
        }
        var end = where.Index + Regex.Match(masked[where.Index..], @"\b(group|order)\s+by\b|$", I).Index;
        var tables = Split(sql, masked, from.Index + 4, where.Index, ",");
        var conditions = Split(sql, masked, where.Index + 5, end, @"\band\b");
        var joins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var condition in conditions.Where(c => c.Contains("(+)")).ToList())
        {
            var alias = Regex.Match(condition, @"(\w+)\s*\.\s*\w+\s*\(\+\)").Groups[1].Value;
            var on = condition.Replace("(+)", "").Trim();
            conditions.Remove(condition);
            if (joins.ContainsKey(alias))
            {
                joins[alias] += " and " + on;
                continue;
            }
            var table = tables.First(t => Regex.IsMatch(t, $@"\b{alias}\s*$", I));
            tables.Remove(table);
            joins[alias] = $" left join {table.Trim()} on {on}";
        }
        return sql[..(from.Index + 4)] + " " + string.Join(",", tables) + string.Concat(joins.Values)
            + (conditions.Count > 0 ? " where " + string.Join(" and ", conditions) : "") + " " + sql[end..];
    }

    static List<string> Split(string sql, string masked, int start, int end, string separator)
    {
        var parts = new List<string>();
        var at = start;
        foreach (Match m in Regex.Matches(masked[start..end], separator, I))
        {
            parts.Add(sql[at..(start + m.Index)]);
            at = start + m.Index + m.Length;
        }
        parts.Add(sql[at..end]);
        return parts;
    }

    public static SqliteCommand Command(SqliteConnection db, string sql, params object?[] args)
    {
        var command = new SqliteCommand(Translate(sql), db);
        for (var i = 0; i < args.Length; i++)
        {
            command.Parameters.AddWithValue("@p" + (i + 1), args[i] ?? DBNull.Value);
        }
        return command;
    }

    public static List<Dictionary<string, object?>> Rows(SqliteConnection db, string sql, params object?[] args)
    {
        using var reader = Command(db, sql, args).ExecuteReader();
        var rows = new List<Dictionary<string, object?>>();
        while (reader.Read())
        {
            rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(reader.GetName, i => Value(reader.GetValue(i)), StringComparer.OrdinalIgnoreCase));
        }
        return rows;
    }

    public static Dictionary<string, object?>? Row(SqliteConnection db, string sql, params object?[] args) => Rows(db, sql, args).FirstOrDefault();

    public static object? Scalar(SqliteConnection db, string sql, params object?[] args) => Value(Command(db, sql, args).ExecuteScalar());

    public static int Run(SqliteConnection db, string sql, params object?[] args) => Command(db, sql, args).ExecuteNonQuery();

    public static int Need(int changed, string message) => changed > 0 ? changed : throw new Exception(message);

    // A value as Oracle gives it: DBNull and '' are null.
    public static object? Value(object? value) => value is DBNull or "" ? null : value is byte[] bytes ? Convert.ToBase64String(bytes) : value;

    public static double? D(object? value) => double.TryParse(Convert.ToString(Value(value), CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : null;

    public static JsonElement F(JsonElement e, string name) =>
        e.ValueKind == JsonValueKind.Object ? e.EnumerateObject().FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).Value : default;

    public static object? Plain(JsonElement e) => e.ValueKind switch
    {
        JsonValueKind.String => e.GetString(),
        JsonValueKind.Number => e.TryGetInt64(out var l) ? l : e.GetDouble(),
        JsonValueKind.True => 1L,
        JsonValueKind.False => 0L,
        _ => null
    };

    public static string? S(JsonElement e, string name) => Plain(F(e, name)) is { } value ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;

    public static double? N(JsonElement e, string name) => D(Plain(F(e, name)));
}
