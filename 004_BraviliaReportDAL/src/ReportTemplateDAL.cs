/*
 * Lists, inserts, updates and deletes template rows with inline SQL, and lists report types from
 * T_ReportCenter. Every method creates its own Database from ApplicationSettingsFactory settings,
 * which the constructor initializes, so these instance methods can rely on that setup. Reads fill
 * a typed ReportTemplate dataset or a plain DataTable, and writes return whether at least one row
 * was affected.
 */
using System;
using System.Data;
using System.Data.Common;
using Bravilia.Report.Configuration;
namespace Bravilia.Report.DAL
{
    /// <summary>
    /// Manages T_ReportTemplate rows. The table is named with a fixed database name, so these
    /// queries depend on BraviliaReportServer being reachable from the configured connection.
    /// </summary>
    public class ReportTemplateDAL
    {
        public ReportTemplateDAL()
        {
            // This runs on each construction, and the methods below read their settings from the
            // factory it sets up.
            ApplicationSettingsFactory.InitializeApplicationSettingsFactory(new WebConfigApplicationSettings());
        }
        /// <summary>
        /// 获得所有模板
        /// </summary>
        /// <returns></returns>
        public DataSet GetReportTemplate()
        {
            // Each method builds its own Database, so nothing is shared between calls.
            Bravilia.Framework.Data.Database database = Bravilia.Framework.Data.Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings().Connection);
            string sql = @"SELECT [Id]
                              ,[TemplateName],TemplateType
                              ,[Parameter]
                              ,[TemplatePath]
                              ,[PageType]
                              ,[BeLong],bglx
                          FROM [BraviliaReportServer].[dbo].[T_ReportTemplate]
                        ";
            DbCommand com = database.GetSqlStringCommand(sql);
            // The rows go into the typed table T_ReportTemplate of a new ReportTemplate dataset,
            // which is returned whole.
            Bravilia.Report.Model.ReportTemplate ds = new Bravilia.Report.Model.ReportTemplate();
            database.LoadDataSet(com, ds, "T_ReportTemplate");
            return ds;
        }
        /// <summary>
        /// 添加模板
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public bool AddReportTemplate(Bravilia.Report.Model.ReportTemplate.T_ReportTemplateRow row)
        {
            // Id is left out of the column list, so its value is produced by the database and the
            // caller's row.Id is not used.
            string sql = @"Insert into  [BraviliaReportServer].[dbo].[T_ReportTemplate]([TemplateName]
                              ,[Parameter]
                              ,[TemplatePath]
                              ,[PageType]
                              ,[BeLong],TemplateType,bglx) values(@TemplateName
                              ,@Parameter
                              ,@TemplatePath
                              ,@PageType
                              ,@BeLong,@TemplateType,@bglx)";
            Bravilia.Framework.Data.Database database = Bravilia.Framework.Data.Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings().Connection);
            DbCommand com = database.GetSqlStringCommand(sql);
            database.AddInParameter(com, "@TemplateName", DbType.String, row.TemplateName);
            database.AddInParameter(com, "@Parameter", DbType.String, row.Parameter);
            database.AddInParameter(com, "@PageType", DbType.String, row.PageType);
            database.AddInParameter(com, "@TemplatePath", DbType.String, row.TemplatePath);
            database.AddInParameter(com, "@BeLong", DbType.String, row.BeLong);
            database.AddInParameter(com, "@TemplateType", DbType.String, row.TemplateType);
            database.AddInParameter(com, "@bglx", DbType.String, row.bglx);
            // Returns true when at least one row was inserted.
            return database.ExecuteNonQuery(com) > 0;
        }
        /// <summary>
        /// 修改模板
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public bool UpdateReportTemplate(Bravilia.Report.Model.ReportTemplate.T_ReportTemplateRow row)
        {
            // Every editable column is overwritten from the row, and Id selects the target row.
            string sql = @"UPDATE [BraviliaReportServer].[dbo].[T_ReportTemplate]
                               SET [TemplateName] = @TemplateName
                                  ,[Parameter] = @Parameter
                                  ,[TemplatePath] = @TemplatePath
                                  ,[PageType] = @PageType
                                  ,[BeLong] = @BeLong
                                  ,[TemplateType]=@TemplateType
                                  ,bglx=@bglx
                             WHERE Id=@Id";
            Bravilia.Framework.Data.Database database = Bravilia.Framework.Data.Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings().Connection);
            DbCommand com = database.GetSqlStringCommand(sql);
            database.AddInParameter(com, "@TemplateName", DbType.String, row.TemplateName);
            database.AddInParameter(com, "@Parameter", DbType.String, row.Parameter);
            database.AddInParameter(com, "@PageType", DbType.String, row.PageType);
            database.AddInParameter(com, "@TemplatePath", DbType.String, row.TemplatePath);
            database.AddInParameter(com, "@BeLong", DbType.String, row.BeLong);
            // Id is bound as Int32, while all the other fields go in as strings.
            database.AddInParameter(com, "@Id", DbType.Int32, row.Id);
            database.AddInParameter(com, "@TemplateType", DbType.String, row.TemplateType);
            database.AddInParameter(com, "@bglx", DbType.String, row.bglx);
            // False means no row had the given Id, since the update then affects zero rows.
            return database.ExecuteNonQuery(com) > 0;
        }
        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DelteReportTemplate(int id)
        {
            // Deletes by Id only. It returns false when no row has that id, so a repeated call for
            // the same id also returns false.
            string sql = @"DELETE FROM [BraviliaReportServer].[dbo].[T_ReportTemplate]
      WHERE Id=@Id";
            Bravilia.Framework.Data.Database database = Bravilia.Framework.Data.Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings().Connection);
            DbCommand com = database.GetSqlStringCommand(sql);
            database.AddInParameter(com, "@Id", DbType.Int32, id);
            return database.ExecuteNonQuery(com) > 0;
        }

        /// <summary>
        /// 获得报告类别
        /// </summary>
        /// <returns></returns>
        public DataTable GetReportType()
        {
            // Unlike the template queries, T_ReportCenter is not qualified with a database name,
            // so it resolves in the connection's default database. GROUP BY yields one row per
            // distinct ReportType among rows with PDFFileType 0. The <> '' test drops empty values
            // and also NULLs, since a comparison with NULL is not true. There is no ORDER BY, so
            // row order is up to the server.
            string sql = "SELECT ReportType FROM  [T_ReportCenter] WHERE PDFFileType=0 AND ReportType<>''   GROUP BY ReportType";
            Bravilia.Framework.Data.Database database = Bravilia.Framework.Data.Database.CreateDatabase(ApplicationSettingsFactory.GetApplicationSettings().Connection);
            DbCommand com = database.GetSqlStringCommand(sql);
            DataSet ds = new DataSet();
            database.LoadDataSet(com, ds, "ds");
            // Only one table is loaded, so table 0 holds the report types.
            return ds.Tables[0];
        }
    }
}
