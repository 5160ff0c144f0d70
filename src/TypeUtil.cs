/*
 * Maps database type names to C# type name text, DbType member text, or a runtime Type, using
 * three separate switches. Matching is exact and case-sensitive, so "INT" or "varchar(50)" throw
 * ArgumentException, while null is treated as a string type. A name added to one switch must also
 * be added to the other two, or only that method throws for it.
 */
using System;
using System.Data;

namespace Sellario
{
	public class TypeUtil
	{
	    /// <summary>
	    /// Returns C# source text such as "int" or "byte[]": for example "tinyint" gives "int",
	    /// "float" gives "double" and "binary" gives "string".
	    /// </summary>
	    public static string GetCSharpTypeName(string dbTypeName)
	    {
	        switch (dbTypeName)
	        { 
	            // A null name takes the string branch instead of reaching the default case, which
	            // throws.
	            case null:
	            case "text":
                case "char":
                case "nchar":
                case "varchar":
                case "nvarchar":
                case "binary":
	                return "string";
                // These names map to byte[] here and in GetType, and to DbType.Binary in
                // GetDbType.
                case "timestamp":
                case "image":
	                return "byte[]";
                case "boolean":
                case "bit":
	                return "bool";
                case "byte":
	                return "byte";
                case "money":
                case "decimal":
	                return "decimal";
                case "date":
                case "smalldatetime":
                case "datetime":
	                return "DateTime";
                case "double":
                case "float":
	                return "double";
                case "uniqueidentifier":
	                return "Guid";
                case "int":
                case "tinyint":
	                return "int";
                case "smallint":
	                return "short";
                case "long":
	                return "long";
                default:
	                throw new ArgumentException(string.Format("Unknown type: {0}", dbTypeName));
	        }
	    }

        /// <summary>
        /// Returns the text of a DbType member, such as "DbType.String", not a DbType value.
        /// </summary>
        public static string GetDbType(string dbTypeName)
	    {
	        switch (dbTypeName)
	        { 
	            case null:
	            case "char":
	            case "text":
	            case "nchar":
	            case "varchar":
	            case "nvarchar":
	            case "binary":
	                return "DbType.String";
                case "timestamp":
	            case "image":
                    return "DbType.Binary";
	            case "boolean":
                case "bit":
	                return "DbType.Boolean";
	            // Widths here differ from the other two methods: byte and smallint give
	            // DbType.Int32 and long gives DbType.Double, while GetCSharpTypeName gives byte,
	            // short and long.
	            case "byte":
	                return "DbType.Int32";
	            case "money":
	            case "decimal":
	                return "DbType.Decimal";
	            case "date":
	            case "smalldatetime":
	            case "datetime":
	                return "DbType.DateTime";
	            case "double":
	                return "DbType.Double";
	            case "uniqueidentifier":
	                return "DbType.Guid";
	            case "int":
	            case "tinyint":
	                return "DbType.Int32";
	            case "smallint":
	                return "DbType.Int32";
	            case "long":
	                return "DbType.Double";
	            case "float":
	                return "DbType.Double";
	            default:
	                throw new ArgumentException(string.Format("Unknown type: {0}", dbTypeName));
	        }
	    }

        /// <summary>
        /// Gives the same type as GetCSharpTypeName for every name; for example "smallint" gives
        /// typeof(short) and "float" gives typeof(double).
        /// </summary>
        public static Type GetType(string dbTypeName)
	    {
	        switch (dbTypeName)
	        { 
	            case null:
	            case "text":
	            case "char":
	            case "nchar":
	            case "varchar":
	            case "nvarchar":
	            case "binary":
	                return typeof(string);
                case "timestamp":
                case "image":
	                return typeof(byte[]);
                case "boolean":
                case "bit":
	                return typeof(bool);
                case "byte":
	                return typeof(byte);
                case "money":
                case "decimal":
	                return typeof(decimal);
                case "date":
                case "smalldatetime":
                case "datetime":
	                return typeof(DateTime);
                case "double":
	                return typeof(double);
                case "uniqueidentifier":
	                return typeof(Guid);
                case "int":
                case "tinyint":
	                return typeof(int);
                case "smallint":
	                return typeof(short);
                case "long":
	                return typeof(long);
                case "float":
                    return typeof(double);
                default:
	                throw new ArgumentException(string.Format("Unknown type: {0}", dbTypeName));
	        }
	    }
	}
}
