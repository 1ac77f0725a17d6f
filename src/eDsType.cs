namespace Elnotra.Model
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum eDsType
    {
        /// <summary>
        /// MS ACCESS数据库
        /// </summary>
        ACCESS,
        /// <summary>
        /// MSSQLSERVER数据库
        /// </summary>
        MSSQLSERVER,
        /// <summary>
        /// Oracle数据库
        /// </summary>
        ORACLE,
        /// <summary>
        /// SQLite数据库
        /// </summary>
        SQLITE,
        /// <summary>
        /// PgSQL数据库
        /// </summary>
        PostgreSQL,
        /// <summary>
        /// 未知类型数据库
        /// </summary>
        UNKNOW
    }
}
