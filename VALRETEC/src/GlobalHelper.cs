/*
 * Static helpers for logging, SQL literal building, JSON and XML access, hashing and request
 * signing, enum display text, form and query strings, timestamps, and address, phone and tax-ID
 * text. The static constructor runs before any member is first used; it sets RootPath and LogPath
 * and prunes old logs, so WriteLog and AppendLog can rely on the log folder. MD5, SHA256 and Sign
 * share one hex formatter, and Sign builds on MD5. VerifyString returns one message per field, and
 * GetErrors merges those messages. The splitting helpers break free text into pieces that fit a
 * fixed length.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;

namespace VALRETEC
{
    public static class GlobalHelper
    {
        /// <summary>
        /// Sign places this constant between each pair of signed fields.
        /// </summary>
        public const string ApiSecret = "YOUR_API_SECRET";

        /// <summary>
        /// If the log folder is missing, it is created and the method returns, because a new folder
        /// holds nothing to prune. Otherwise every .txt file whose creation date is more than
        /// LogDays days before today is deleted. LogDays falls back to 7 when the setting is
        /// absent. With 7, a file created 8 days ago is removed and one created 7 days ago is kept.
        /// A failed delete is ignored so startup continues.
        /// </summary>
        static GlobalHelper()
        {
            RootPath = AppDomain.CurrentDomain.BaseDirectory;
            LogPath = Path.Combine(RootPath, "Log");
            if (!Directory.Exists(LogPath))
            {
                Directory.CreateDirectory(LogPath);
                return;
            }
            string[] files = Directory.GetFiles(LogPath, "*.txt");
            DateTime today = DateTime.Now.Date;
            int logDays = ConvertExt.ToInt32(ConfigurationManager.AppSettings["LogDays"]).GetValueOrDefault(7);
            foreach (string file in files)
            {
                if ((today - File.GetCreationTime(file).Date).TotalDays > logDays)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch
                    {
                    }
                }
            }
        }

        public static string RootPath { get; private set; }

        public static string LogPath { get; private set; }

        #region 随机字符串
        private const string codeChars = "ABCDEFGHJKLMNPQRSTUVWXYZ346789";
        private static readonly Random _random = new Random();
        /// <summary>
        /// Each character is drawn on its own from codeChars through the shared Random. A length of
        /// 0 gives an empty string, and a negative length makes Enumerable.Range throw.
        /// </summary>
        internal static string GetRandomString(int length)
        {
            return new string(Enumerable.Range(0, length).Select(i => codeChars[_random.Next(codeChars.Length)]).ToArray());
        }
        #endregion
        #region 验证纸张大小
        private static readonly string[] PaperSize = { "A4", "10X10" };
        /// <summary>
        /// The match ignores case but does not trim: "10x10" passes, while " A4" and blank input
        /// fail.
        /// </summary>
        public static bool VerifyPaperSize(string size)
        {
            if (string.IsNullOrWhiteSpace(size))
                return false;
            return PaperSize.Contains(size.ToUpper());
        }
        #endregion
        #region SQL 数据验证
        /// <summary>
        /// Builds a quoted SQL literal by doubling embedded single quotes, so O'Brien becomes
        /// 'O''Brien'. Null or whitespace-only input becomes the empty literal '', so the spaces
        /// are lost.
        /// </summary>
        public static string ToSqlString(this string source)
        {
            if (string.IsNullOrWhiteSpace(source))
                return "''";

            return "'" + source.Replace("'", "''") + "'";
        }
        /// <summary>
        /// Maps null to an empty string, for columns that must not receive DBNull.
        /// </summary>
        public static string ToSqlValue(this string value)
        {
            if (value == null)
                return string.Empty;
            return value;
        }
        /// <summary>
        /// A null int becomes DBNull.Value, which parameter values need to send SQL NULL.
        /// </summary>
        public static object ToSqlValue(this int? value)
        {
            if (value.HasValue)
                return value.Value;
            return DBNull.Value;
        }
        /// <summary>
        /// Blank text goes to SQL NULL, and any other value is passed on unchanged and untrimmed.
        /// </summary>
        public static object ToSqlNullValue(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return DBNull.Value;
            return value;
        }
        /// <summary>
        /// The reverse of ToSqlNullValue for plain strings: blank becomes null.
        /// </summary>
        public static string ToValue(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            return value;
        }
        /// <summary>
        /// 获取字段的值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dataReader">数据读取器</param>
        /// <param name="name">字段名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns></returns>
        public static T GetValue<T>(this SqlDataReader dataReader, string name, T defaultValue)
        {
            // Looks the column up by name, so a missing column throws before the null check.
            int ordinal = dataReader.GetOrdinal(name);
            if (dataReader.IsDBNull(ordinal))
                return defaultValue;
            // This is an unboxing cast, so T must match the column's runtime type. Reading an int
            // column as long throws InvalidCastException.
            return (T)dataReader.GetValue(ordinal);
        }
        #endregion
        #region JSON 序列化/反序列化
        /// <summary>
        /// 序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Serialize<T>(T value)
        {
            var json = new DataContractJsonSerializer(typeof(T));
            using (MemoryStream ms = new MemoryStream())
            {
                json.WriteObject(ms, value);
                // The stream holds the UTF-8 bytes written by DataContractJsonSerializer, and they
                // are decoded back into a string.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }
        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public static T Deserialize<T>(string jsonString)
        {
            // Blank input and any parse error both give default(T), so callers cannot tell bad
            // JSON from no JSON.
            if (!string.IsNullOrWhiteSpace(jsonString))
            {
                try
                {
                    var json = new DataContractJsonSerializer(typeof(T));
                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
                    {
                        return (T)json.ReadObject(ms);
                    }
                }
                catch
                {

                }
            }
            return default(T);
        }
        #endregion
        #region XML操作
        public static string GetElementInnerText(this XmlDocument document, string tagName)
        {
            if (document != null)
            {
                // Searches the whole document by tag name and uses only the first match. A missing
                // element or one with blank text gives an empty string, never null.
                var lst = document.GetElementsByTagName(tagName);
                if (lst.Count > 0)
                {
                    string value = lst[0].InnerText;
                    if (!string.IsNullOrWhiteSpace(value))
                        return value.Trim();
                }
            }
            return string.Empty;
        }
        #endregion
        #region 字符串操作
        /// <summary>
        /// Trims before measuring and cutting, so "  ABCDEF " with maxLength 3 gives "ABC". Blank
        /// input gives emptyVal.
        /// </summary>
        public static string Left(this string source, int maxLength, string emptyVal = "")
        {
            if (string.IsNullOrWhiteSpace(source))
                return emptyVal;

            source = source.Trim();

            if (source.Length > maxLength)
                return source.Substring(0, maxLength);

            return source;
        }
        public static ApiException CreateException(string message)
        {
            return new ApiException(message);
        }
        public static ApiException CreateException(string appName, string message)
        {
            // Prefixes the message with the app name in brackets, for example "[App]message".
            return new ApiException("[" + appName + "]" + message);
        }
        /// <summary>
        /// Each entry is a timestamp line, the given lines, then three blank lines. It goes to a
        /// per-day file named yyyyMMdd.txt in LogPath, which the static constructor later prunes by
        /// creation date. An empty or null call writes nothing.
        /// </summary>
        public static void WriteLog(params string[] contents)
        {
            if (contents == null || contents.Length == 0)
                return;
            List<string> list = new List<string>();
            list.Add(DateTime.Now.ToString());
            list.AddRange(contents);
            list.Add("");
            list.Add("");
            list.Add("");
            File.AppendAllLines(Path.Combine(LogPath, DateTime.Now.ToString("yyyyMMdd") + ".txt"), list);
        }
        public static void AppendLog(string msg)
        {
            // Appends the text exactly as given, with no timestamp or newline added.
            File.AppendAllText(Path.Combine(LogPath, DateTime.Now.ToString("yyyyMMdd") + ".txt"), msg);
        }
        /// <summary>
        /// Returns null when the dictionary is null or the key is absent.
        /// </summary>
        public static string GetValue(this Dictionary<string, string> dict, string key)
        {
            string value = null;
            if (dict != null)
                dict.TryGetValue(key, out value);
            return value;
        }

        public static string GetPaperSize(this Dictionary<string, string> extDatas)
        {
            // PaperSize wins, and LabelSize is used only when PaperSize is missing or blank.
            var size = extDatas.GetValue("PaperSize");
            if (string.IsNullOrWhiteSpace(size))
                size = extDatas.GetValue("LabelSize");
            return size;
        }

        public static ApiException CreateApiException(string errorMsg)
        {
            return new ApiException(errorMsg);
        }
        /// <summary>
        /// Uses the same bracketed prefix format as CreateException(appName, message).
        /// </summary>
        public static ApiException CreateApiException(string errorType, string errorMsg)
        {
            return new ApiException("[" + errorType + "]" + errorMsg);
        }

        public static string ClearInvalidCharacter(this string source)
        {
            if (string.IsNullOrEmpty(source))
                return source;
            // Strips CR, LF, space and tab from the ends only; characters inside the string are
            // kept.
            return source.Trim('\r', '\n', ' ', '\t');
        }
        #endregion
        #region MD5 SHA256

        public static string MD5(string source)
        {
            using (var md5 = new MD5CryptoServiceProvider())
            {
                byte[] buffer = md5.ComputeHash(Encoding.UTF8.GetBytes(source));
                // ToString turns the 16-byte digest into 32 upper-case hex characters.
                return ToString(buffer);
            }
        }
        /// <summary>
        /// Writes two upper-case hex digits per byte, so the output length is always twice the
        /// buffer length.
        /// </summary>
        static string ToString(byte[] buffer)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < buffer.Length; i++)
            {
                sb.Append(buffer[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public static string SHA256(params string[] items)
        {
            using (SHA256 sha256 = new SHA256Managed())
            {
                // Items are concatenated with no separator, so ("ab","c") and ("a","bc") hash the
                // same.
                string source = string.Concat(items);
                byte[] hashValue = sha256.ComputeHash(Encoding.UTF8.GetBytes(source));
                return ToString(hashValue);
            }
        }

        public static string Sign(string method, string requestData, long ticks)
        {
            // Uses string.Join over objects, so ApiSecret sits between method and requestData and
            // between requestData and ticks. The ticks value is formatted with its default
            // ToString before the MD5 hex digest is taken.
            return MD5(string.Join(ApiSecret, method, requestData, ticks));
        }

        #endregion
        #region 数组

        public static string FormatArray(this string datas)
        {
            if (string.IsNullOrWhiteSpace(datas))
                return null;

            // Splits on full-width comma, ASCII comma, space and ideographic space, then rejoins
            // the pieces with ASCII commas.
            return string.Join(",", datas.SplitToArray('，', ',', ' ', '\u3000'));
        }

        #endregion
        #region 自定义属性

        public static bool TryGetCustomAttribute<T>(Type type, string propertyName, out T attr)
            where T : Attribute
        {
            // Only the first member with the given name is checked, and inherited attributes are
            // included.
            var members = type.GetMember(propertyName);
            if (members == null || members.Length == 0)
            {
                attr = default(T);
            }
            else
            {
                attr = members[0].GetCustomAttributes(typeof(T), true).FirstOrDefault() as T;
            }
            return attr != null;
        }

        /// <summary>
        /// Returns one attribute per public property that carries DisplayColumnAttribute. Each
        /// attribute is filled with its property and name before it is added.
        /// </summary>
        public static List<DisplayColumnAttribute> GetDisplayColumns(Type type)
        {
            var props = type.GetProperties();
            var list = new List<DisplayColumnAttribute>();
            foreach (var prop in props)
            {
                if (TryGetCustomAttribute(type, prop.Name, out DisplayColumnAttribute attr))
                {
                    attr.Property = prop;
                    attr.DataFeild = prop.Name;
                    list.Add(attr);
                }
            }
            return list;
        }

        /// <summary>
        /// Falls back to the member name when no DisplayAttribute is found. A combined flags value
        /// such as "A, B" matches no member and comes back as that text.
        /// </summary>
        private static string GetDisplayName(Type type, string memberName)
        {
            if (TryGetCustomAttribute<DisplayAttribute>(type, memberName, out DisplayAttribute attr))
            {
                return attr.GetName();
            }
            return memberName;
        }

        public static string GetDisplayName(this Enum value)
        {
            Type type = value.GetType();
            string memberName = value.ToString();

            return GetDisplayName(type, memberName);
        }
        /// <summary>
        /// The struct constraint cannot restrict TEnum to enums, so the check is made at run time
        /// and any other struct throws ArgumentException.
        /// </summary>
        public static string GetDisplayName<TEnum>(this TEnum value)
            where TEnum : struct
        {
            Type type = value.GetType();
            if (!type.IsEnum)
                throw new ArgumentException("TEnum 必须是枚举类型");

            string memberName = value.ToString();

            return GetDisplayName(type, memberName);
        }
        /// <summary>
        /// Uses DisplayAttribute.ShortName when it is set and not blank; otherwise returns the
        /// member name.
        /// </summary>
        public static string GetShortName(this Enum value)
        {
            Type type = value.GetType();
            string memberName = value.ToString();

            if (TryGetCustomAttribute(type, memberName, out DisplayAttribute attr))
            {
                if (!string.IsNullOrWhiteSpace(attr.ShortName))
                    return attr.ShortName;
            }

            return memberName;
        }

        /// <summary>
        /// 结合 Displayname属性 获取枚举成员的<see cref="DisplayAttribute.Description"/>描述信息，没有时取<see cref="DescriptionAttribute"/>
        /// </summary>
        /// <param name="value">枚举成员</param>
        /// <returns></returns>
        public static string GetDisplayDescription(this Enum value)
        {
            Type type = value.GetType();
            string memberName = value.ToString();

            // Checks in this order: the DisplayAttribute description, then DescriptionAttribute,
            // then the member name.
            if (TryGetCustomAttribute(type, memberName, out DisplayAttribute attr))
            {
                if (!string.IsNullOrWhiteSpace(attr.Description))
                    return attr.Description;
            }
            if (TryGetCustomAttribute(type, memberName, out DescriptionAttribute description))
                return description.Description;

            return memberName;
        }
        #endregion

        #region Linq sql
        /// <summary>
        /// Returns the zero-based position of the first match and stops there, or -1 when nothing
        /// matches.
        /// </summary>
        public static int IndexOf<TSource>(this IEnumerable<TSource> datas, Func<TSource, bool> predicate)
        {
            int index = 0;
            foreach (var data in datas)
            {
                if (predicate(data))
                    return index;
                index++;
            }
            return -1;
        }
        #endregion
        #region DateTime
        /// <summary>
        /// A null date shows emptyDisplay, which defaults to "-", instead of formatted text.
        /// </summary>
        public static string ToString(this DateTime? val, string format, string emptyDisplay = "-")
        {
            if (val.HasValue)
            {
                return val.Value.ToString(format);
            }
            return emptyDisplay;
        }
        /// <summary>
        /// Packs the year and month as yyyymm, so March 2024 becomes 202403.
        /// </summary>
        public static int YearMonth(this DateTime date)
        {
            return date.Year * 100 + date.Month;
        }
        public static int AddMonths(this int yMonth, int months)
        {
            // Unpacks a yyyymm value and shifts it through DateTime, so the year rolls over. For
            // example, 202312 plus 1 month gives 2024-01, returned as 202401. A month part outside
            // 1 to 12 makes the DateTime constructor throw.
            DateTime date = new DateTime(yMonth / 100, yMonth % 100, 1).AddMonths(months);
            return date.Year * 100 + date.Month;
        }
        #endregion

        #region 发起HTTP请求
        private const char PairSeparator = '&', KeyValueSeparator = '=';
        /// <summary>
        /// Null collections give an empty string, and OfType drops null keys. Keys are written as
        /// they are, while values are URL-encoded, with spaces becoming '+'. A key with several
        /// values is sent as one comma-joined value.
        /// </summary>
        public static string GetRequestString(this NameValueCollection parameters)
        {
            StringBuilder sb = new StringBuilder();
            if (parameters != null)
            {
                foreach (var key in parameters.Keys.OfType<string>())
                {
                    if (sb.Length > 0)
                        sb.Append(PairSeparator);
                    sb.Append(key);
                    sb.Append(KeyValueSeparator);
                    sb.Append(HttpUtility.UrlEncode(parameters[key]));
                }
            }
            return sb.ToString();
        }

        public static byte[] GetPostData(this NameValueCollection data)
        {
            StringBuilder sb = GetPostString(data);
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        /// <summary>
        /// Builds the same key=value&amp;... form as GetRequestString, but does not check for a
        /// null collection.
        /// </summary>
        public static StringBuilder GetPostString(this NameValueCollection data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string key in data.Keys)
            {
                if (sb.Length > 0)
                    sb.Append("&");
                sb.Append(key).Append("=").Append(HttpUtility.UrlEncode(data[key]));
            }
            return sb;
        }
        #endregion

        #region 时间戳
        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <returns></returns>
        public static long GetTimestamp()
        {
            // Gives milliseconds since 1970-01-01, with that date converted from the current time
            // zone and compared with local now.
            TimeZone curTimeZone = TimeZone.CurrentTimeZone; //当前时区
            DateTime unixEpoch = curTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            TimeSpan past = DateTime.Now - unixEpoch;
            return (long)past.TotalMilliseconds;
        }

        public static long GetLinuxTimestamp()
        {
            DateTime d = DateTime.Now.ToUniversalTime();
            // Converts UTC ticks to whole seconds; integer division drops the fractional second.
            return (d.Ticks - 621355968000000000) / TimeSpan.TicksPerSecond;
        }

        /// <summary>
        /// 打开指定文件
        /// </summary>
        /// <param name="file">文件名称</param>
        /// <returns></returns>
        public static void Open(string file)
        {
            // Hands the path to Process.Start, so the file opens in whatever handler the system
            // has for it.
            Process.Start(file);
        }
        #endregion


        /// <summary>
        /// Greedily fills part1 with whole words, counting one space between words, until the next
        /// word would pass maxLength. For example, "HELLO WORLD" with maxLength 7 gives part1
        /// "HELLO" and part2 "WORLD". When no words remain, part2 is null.
        /// </summary>
        public static void SplitString(this string source, int maxLength, out string part1, out string part2)
        {
            var words = source.Split(new char[] { '\r', '\n', '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int j;
            int count = 0;
            for (j = 0; j < words.Length; j++)
            {
                // 计算上一个单词和当前单词的长度
                if (j > 0)
                    count++; // 最后加一个空格
                count = count + words[j].Length;
                if (count > maxLength)
                {
                    // A first word longer than maxLength is still taken whole, so part1 is never
                    // empty when words exist and can be longer than maxLength.
                    if (j == 0)
                        j++;
                    break;
                }
            }
            part1 = string.Join(" ", words.Take(j));

            if (words.Length > j)
            {
                part2 = string.Join(" ", words.Skip(j));
            }
            else
            {
                part2 = null;
            }
        }
        /// <summary>
        /// Holds 27 two-letter codes, compared in upper case.
        /// </summary>
        private static SortedSet<string> _euCountries { get; } = new SortedSet<string>(new string[]
        {
            "AT", // 奥地利
            "BE", //比利时
            "BG", // 保加利亚
            "HR", //克罗地亚
            "CY", // 塞浦路斯
            "CZ", // 捷克
            "DK", // 丹麦
            "EE", // 爱沙尼亚
            "FI", // 芬兰
            "FR", // 法国
            "DE", // 德国
            "GR", // 希腊
            "HU",// 匈牙利
            "IE", // 爱尔兰
            "IT", // 意大利
            "LV", //拉脱维亚
            "LT", // 立陶宛
            "LU", // 卢森堡
            "MT", // 马耳他
            "NL", // 荷兰
            "PL", // 波兰
            "PT", // 葡萄牙
            "RO", // 罗马尼亚
            "SK", // 斯洛伐克
            "SI", // 斯洛文尼亚
            "ES", // 西班牙
            "SE", // 瑞典
        });

        public static bool IsEuropeanUnion(string country)
        {
            // The input must be exactly two characters; null fails through the null-conditional.
            // Case is ignored, so "de" matches.
            return country?.Length == 2 && _euCountries.Contains(country.ToUpper());
        }

        /// <summary>
        /// Packs words greedily into lines of at most maxLength, joined by single spaces. For
        /// example, "12 MAIN STREET" with maxLength 7 gives "12 MAIN" and "STREET". A single word
        /// longer than maxLength becomes a line of its own without being cut, and blank input gives
        /// an empty array.
        /// </summary>
        public static string[] SplitForStreet(string street, int maxLength)
        {
            List<string> splitList = new List<string>();
            string[] words = street.Split(new char[] { '\r', '\n', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            string text = "";
            foreach (string item in words)
            {
                if (text != "" && text.Length + item.Length + 1 > maxLength)
                {
                    splitList.Add(text);
                    text = "";
                }
                if (text == "")
                {
                    text = item;
                }
                else
                {
                    text = text + " " + item;
                }
            }
            if (text != "")
            {
                splitList.Add(text);
            }
            return splitList.ToArray();
        }
        /// <summary>
        /// Copies every key in order. A key with several values gets the collection's comma-joined
        /// value.
        /// </summary>
        public static Dictionary<string, string> ToDictionary(this NameValueCollection datas)
        {
            var dict = new Dictionary<string, string>();
            foreach (var key in datas.AllKeys)
            {
                dict.Add(key, datas[key]);
            }
            return dict;
        }

        /// <summary>
        /// Cuts the text into fixed-size chunks, with the last one shorter, so "ABCDEFG" with
        /// length 3 gives "ABC", "DEF" and "G". Null or empty input gives an empty array.
        /// </summary>
        public static string[] SplitString(this string inputValue, int length)
        {
            if (inputValue?.Length > 0)
            {
                var list = new List<string>();
                int index = 0;
                do
                {
                    list.Add(inputValue.Substring(index, Math.Min(inputValue.Length - index, length)));

                    index += length;
                } while (index < inputValue.Length);
                return list.ToArray();
            }
            return Array.Empty<string>();
        }
        /// <summary>
        /// Normalises the code by trimming and upper-casing it, then uses it as an appSettings key.
        /// If the setting is present and non-empty, its value replaces the code; otherwise the
        /// normalised code is returned, so " gb " becomes "GB" when no mapping exists.
        /// </summary>
        public static string CountryMapping(string code)
        {
            if (string.IsNullOrWhiteSpace(code))
                return string.Empty;
            code = code.Trim().ToUpper();
            var newCode = ConfigurationManager.AppSettings[code];
            if (string.IsNullOrEmpty(newCode))
                return code;
            return newCode;
        }

        /// <summary>
        /// Valid means at least 5 characters after trimming the ends; inner spaces count.
        /// </summary>
        public static bool VerifyPhone(string phone)
        {
            if (!string.IsNullOrWhiteSpace(phone) && phone.Trim().Length >= 5)
                return true;
            return false;
        }
        /// <summary>
        /// The mobile number comes first. Values are compared after trimming, so two equal numbers
        /// appear once; for example, "12345" and " 12345" give "12345".
        /// </summary>
        public static string MergePhoneAndMobile(string phone, string mobile)
        {
            List<string> lst = new List<string>();
            if (VerifyPhone(mobile))
                lst.Add(mobile.Trim());

            if (VerifyPhone(phone))
                lst.Add(phone.Trim());
            return string.Join(", ", lst.Distinct());
        }

        /// <summary>
        /// Counts characters above code 255 as two bytes and all others as one, so "中a" counts 3.
        /// </summary>
        public static int ByteCount(this string value)
        {
            if (value == null)
                return 0;
            int count = value.Length;
            foreach (char c in value)
            {
                if (c > 255)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Checks run in a fixed order and return the first failure: empty when required, then the
        /// byte limit, then the trimmed character minimum. An empty string means the value passed.
        /// Null counts as 0 bytes, so it fails only the required and minimum checks.
        /// </summary>
        public static string VerifyString(this string value, string displayName, int maxBytes, bool isNotNull = false, int? minLength = null)
        {
            int len = value.ByteCount();
            if (isNotNull && len == 0)
                return "“" + displayName + "”不能为空";

            if (len > maxBytes)
                return $"“{displayName}”不能超过 {maxBytes} 个字节";

            if (minLength.HasValue)
            {
                int charLen = value == null ? 0 : value.Trim().Length;
                if (charLen < minLength)
                    return $"“{displayName}”不能少于 {minLength} 个字符";
            }
            return string.Empty;
        }
        public static string GetErrors(this string[] errors)
        {
            // Drops blank entries, so the empty passes from VerifyString vanish before the
            // remaining messages are joined with newlines.
            errors = errors.Where(e => !string.IsNullOrWhiteSpace(e)).ToArray();
            if (errors.Length != 0)
                return string.Join(Environment.NewLine, errors);
            return string.Empty;
        }

        public static bool VerifyBrazilTFN(string street, out string taxID)
        {
            if (!string.IsNullOrWhiteSpace(street))
            {
                // Matches a number at the end of the street, optionally followed by ")" and
                // whitespace. Three shapes are tried: digits.ddd.ddd-dd (group 2),
                // digits.ddd.ddd/dddd-dd (group 3), or a run of 11 or more digits (group 4). The
                // leading groups are greedy, so group 2, 3 or 4 holds every digit at the front of
                // the number.
                var r = Regex.Match(street, @"((\d{3,})\.\d{3}\.\d{3}-\d{2}|(\d{2,})\.\d{3}\.\d{3}/\d{4}-\d{2}|(\d{11,}))\s*\)?\s*$");
                if (r.Success)
                {
                    // The length test narrows the open-ended groups to exact sizes.
                    // "123.456.789-01" passes, while "1234.567.890-12" fails because group 2 has 4
                    // digits. A bare run passes only with 11 or 14 digits.
                    if (r.Groups[2].Length == 3 || r.Groups[3].Length == 2 || r.Groups[4].Length == 11 || r.Groups[4].Length == 14)
                    {
                        // The ID is returned with its dots, slash and dash as written; the
                        // trailing ")" and whitespace are left out.
                        taxID = r.Groups[1].Value;
                        return true;
                    }
                }
            }
            taxID = string.Empty;
            return false;
        }
    }
}
