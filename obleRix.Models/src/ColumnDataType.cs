/*
 * Maps the string names used for column data types to CLR types, to SqlDbType values and to
 * default values, and maps SqlDbType values back to these names. The seven names are constants on
 * a class that cannot be instantiated, and every method switches on them. ImageType and FileType
 * are carried as text, so they map to string and NVarChar just as String does. Names outside the
 * seven fall through to Type.GetType in the CLR-type and default-value lookups, while the
 * SqlDbType lookup treats them as NVarChar.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 数据类型.
    /// </summary>
    public sealed class ColumnDataType
    {
        /// <summary>
        /// 字符串
        /// </summary>
        public const string String = "String";
        
        /// <summary>
        /// 整数
        /// </summary>
        public const string Int32 = "Int32";

        /// <summary>
        /// 布尔值
        /// </summary>
        public const string Boolean = "Boolean";
        
        /// <summary>
        /// 浮点数
        /// </summary>
        public const string Float = "Float";
        
        /// <summary>
        /// 日期时间
        /// </summary>
        public const string DateTime = "DateTime";

        /// <summary>
        /// 图像流
        /// </summary>
        public const string ImageType = "ImageType";
        
        /// <summary>
        /// 文件流
        /// </summary>
        public const string FileType = "FileType";



        /// <summary>
        /// The constructor is private, so the class serves only as a holder of constants and static
        /// helpers.
        /// </summary>
        private ColumnDataType()
        { 
        }

        /// <summary>
        /// 根据字符串类型返回CLR类模型的强类型.
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        public static Type GetStrongType(string strType)
        {
            // For a name outside the constants, the default branch asks Type.GetType, which gives
            // null when it finds no such type. For example, "System.Decimal" gives
            // typeof(decimal), while "Decimal" gives null because it lacks its namespace.
            Type result = null;
            switch (strType)
            {
                case ColumnDataType.String:
                    result = typeof(string);
                    break;
                case ColumnDataType.Int32:
                    result = typeof(Int32);
                    break;
                case ColumnDataType.Boolean:
                    result = typeof(Boolean);
                    break;
                case ColumnDataType.Float:
                    result = typeof(float);
                    break;
                case ColumnDataType.DateTime:
                    result = typeof(DateTime);
                    break;
                // Image and file columns are carried as strings in the CLR model.
                case ColumnDataType.ImageType:
                case ColumnDataType.FileType:
                    result = typeof(string);
                    break;
                default:
                    result = Type.GetType(strType);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 根据字符串类型返回数据集的数据类型.
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        public static System.Data.SqlDbType GetSqlDbType(string strType)
        {
            // NVarChar is the fallback, so any unknown name becomes NVarChar. The explicit String,
            // ImageType and FileType cases give the same value.
            System.Data.SqlDbType result = System.Data.SqlDbType.NVarChar;
            switch (strType)
            {
                case ColumnDataType.String:
                    result = System.Data.SqlDbType.NVarChar;
                    break;
                case ColumnDataType.Int32:
                    result = System.Data.SqlDbType.Int;
                    break;
                case ColumnDataType.Boolean:
                    result = System.Data.SqlDbType.Bit;
                    break;
                case ColumnDataType.Float:
                    result = System.Data.SqlDbType.Float;
                    break;
                case ColumnDataType.DateTime:
                    result = System.Data.SqlDbType.DateTime;
                    break;
                case ColumnDataType.ImageType:
                case ColumnDataType.FileType:
                    result = System.Data.SqlDbType.NVarChar;
                    break;
                default:
                    result = System.Data.SqlDbType.NVarChar;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reverses GetSqlDbType for the SqlDbType values it knows, and every other value keeps the
        /// starting String, including the listed Binary, Char, Decimal and Image cases. BigInt also
        /// maps to Int32, so a round trip through GetSqlDbType gives Int rather than BigInt.
        /// </summary>
        public static string GetTypeFormSqlDbType(System.Data.SqlDbType sqlType)
        {
            string strResult = String;
            switch (sqlType)
            {
                case System.Data.SqlDbType.BigInt:
                case System.Data.SqlDbType.Int:
                    strResult = Int32;
                    break;
                case System.Data.SqlDbType.Float:
                    strResult = Float;
                    break;
                case System.Data.SqlDbType.NVarChar:
                    strResult = String;
                    break;
                case System.Data.SqlDbType.DateTime:
                    strResult = DateTime;
                    break;
                case System.Data.SqlDbType.Bit:
                    strResult = Boolean;
                    break;
                case System.Data.SqlDbType.Binary:
                    break;
                case System.Data.SqlDbType.Char:
                    break;
                case System.Data.SqlDbType.Decimal:
                    break;
                case System.Data.SqlDbType.Image:
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// 返回框架支持的类型.
        /// </summary>
        /// <returns></returns>
        public static string[] GetSupportedTypes()
        {
            // Builds a new array on each call, so a caller may change the result without affecting
            // later calls.
            return new string[] { Boolean, DateTime, Float, Int32, String, FileType ,ImageType};
        }

        /// <summary>
        /// 类型是否支持(就是在GetSupportedType数组里有没有该类型)
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        public static bool IsSupported(string strType)
        {
            // Requires an exact, case-sensitive match against the seven names. So "int32", or a
            // CLR name such as "System.String", is not supported even though GetStrongType
            // resolves the latter.
            return new List<string>(GetSupportedTypes()).Contains(strType);
        }

        /// <summary>
        /// 设置缺省值
        /// </summary>
        /// <param name="strType"></param>
        /// <returns></returns>
        public static object GetDefaultValue(string strType)
        {
            // The defaults are a single space (not an empty string) for String, ImageType and
            // FileType, 0 for Int32, true for Boolean, 0.0f for Float, and today's date at
            // midnight for DateTime.
            object result = null;
            Type type = null;
            switch (strType)
            {
                case ColumnDataType.String:
                    result = " ";
                    break;
                case ColumnDataType.Int32:

                    result = int.Parse("0");
                    break;
                case ColumnDataType.Boolean:
                    result = bool.Parse("True");
                    break;
                case ColumnDataType.Float:
                    result = float.Parse("0");
                    break;
                case ColumnDataType.DateTime:
                    result = System.DateTime.Now.Date;
                    break;
                case ColumnDataType.FileType:
                case ColumnDataType.ImageType:
                    result = " ";
                    break;
                default:
                    // Any other name must resolve through Type.GetType to a type with a public
                    // parameterless constructor. An unresolved name gives null, which
                    // Activator.CreateInstance rejects with an ArgumentNullException.
                    type = System.Type.GetType(strType);
                    result = System.Activator.CreateInstance(type);
                    break;
            }
            return result;
        }
    }
}
