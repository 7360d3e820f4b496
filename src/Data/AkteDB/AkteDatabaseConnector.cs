namespace AkteImporter.Data.AkteDB
{
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;


    using DRAVABEX.Data;

    /// <summary>
    /// Die Akteimporter AktenDbVerbindung.
    /// Kapselt alle SQL-Anfragen an diese AktenDb
    /// </summary>
    public class AkteDatabaseConnector
    {
        /// <summary>
        /// Business Objekt für die Aktendatenbank.
        /// </summary>
        private readonly AkteDbBo _akteDbBo;

        /// <summary>
        /// Read once in the constructor; the connector cannot be constructed when the AkteImporter
        /// row in ImpSystems is missing.
        /// </summary>
        private readonly int _akteImporterImpSysNr;


        private int _akteImporterImpInfoId;

        /// <summary>
        /// Organisation numbers are handed out downwards from the lowest existing one, e.g. lowest
        /// -3 gives -4, then -5.
        /// </summary>
        private int _nextOrgNr;

        private int _nextOrgAppId;

        /// <summary>
        /// Initializes a new instance of the <see cref="AkteDatabaseConnector"/> class and sets private fields. <br/>
        /// <c>_akteDbBo</c> = new Aktendatenbank business object <br/>
        /// <c>_akteImporterImpSysNr</c> = ImportSystemNumber des Akteimporters <br/>
        /// <c>_nextOrgNr</c> = next free importing organisation number <br/>
        /// <c>_nextOrgAppId</c> = next free organisation appl. id <br/>
        /// <c>_akteImporterImpInfoId</c> = Next ImportInformation Id <br/>
        /// </summary>
        public AkteDatabaseConnector()
        {
            this._akteDbBo = new AkteDbBo();
            this._akteImporterImpSysNr = this.GetAkteImporterImpSysNr();
            this._nextOrgNr = this.GetAkteImporterNextOrgNr();
            this._nextOrgAppId = this.GetAkteImporterNextOrgAppId();
            this._akteImporterImpInfoId = this.GetAkteImporterNextImpInfoId();
        }

        /// <summary>
        /// Hinzufügen einen Importsystems in die Datenbank und gibt die zugewiesene Datenbank Id des Organisations Apllikation zurück.
        /// </summary>
        /// <param name="dbInfo">
        /// Informationen für die Datenbank
        /// </param>
        /// <returns>
        /// Gibt die ID des Imports in die Datenbank zurück.
        /// </returns>
        public int AddImportSystemToDataBase(ImportSystemDbInfo dbInfo)
        {
            // Values are taken from the cached counters; they advance only after a successful
            // commit, so a failed insert reuses them next time.
            var newOrgAppId = this._nextOrgAppId;
            var newOrgNr = this._nextOrgNr;
            var newImportInfoId = this._akteImporterImpInfoId;
            // TarNr 4 and ImpParams 4 are written unchanged for every registration.
            const int NewTarNr = 4;
            var newSysNr = this._akteImporterImpSysNr;
            var mta = dbInfo.ImportFileName;
            var impFilter = dbInfo.ImportFilter;
            var impTitle = dbInfo.ImportTitle;
            const string ImpClass = "AkteImporter.AkteImporterDataExportClass";
            const int ImpParams = 4;
            var impPath = dbInfo.SkriptName;
            var systemName = dbInfo.SystemName;

            using (var connection = this._akteDbBo.CreateSqlConnection())
            {
                const string InsertImportSystemQuery = @"INSERT INTO dbo.ImpInformation
                (ImpInfo_Id
                ,ImpInfo_OrgNr
                ,ImpInfo_TarNr
                ,ImpInfo_SysNr
                ,ImpInfo_Metafile
                ,ImpInfo_Filter
                ,ImpInfo_Title
                ,ImpInfo_Class
                ,ImpInfo_Param
                ,ImpInfo_Path)
                VALUES(@ImpInfoId
                , @OrgNr
                , @TarNr
                , @SysNr
                , @Mta
                , @Filter
                , @Title
                , @Class
                , @Params
                , @Path)";
                const string InserImportSystemOrgQuery = @"INSERT INTO ImpOrignApps (ImpOrg_Nr ,ImpOrg_Name ,ImpOrg_Id ,dbDisabled) 
VALUES(@OrgNr, @Name, @OrgId, 0) ";

                // Both inserts share one transaction so an organisation row never exists without
                // its ImpInformation row.
                var transaction = connection.BeginTransaction("Insert_ImportSystem");

                try
                {
                    using (var orgCommand = this._akteDbBo.CreateSqlCommand(InserImportSystemOrgQuery, connection))
                    {
                        orgCommand.Transaction = transaction;
                        orgCommand.Parameters.Add("@OrgNr", SqlDbType.Int).Value = newOrgNr;
                        orgCommand.Parameters.Add("@OrgId", SqlDbType.Int).Value = newOrgAppId;
                        orgCommand.Parameters.Add("@Name", SqlDbType.VarChar).Value = systemName;

                        // The organisation row goes first because ImpInformation refers to it by
                        // OrgNr.
                        orgCommand.ExecuteNonQuery();
                    }

                    using (var infoCommand = this._akteDbBo.CreateSqlCommand(InsertImportSystemQuery, connection))
                    {
                        infoCommand.Transaction = transaction;
                        infoCommand.Parameters.Add("@ImpInfoId", SqlDbType.Int).Value = newImportInfoId;
                        infoCommand.Parameters.Add("@OrgNr", SqlDbType.Int).Value = newOrgNr;
                        infoCommand.Parameters.Add("@TarNr", SqlDbType.Int).Value = NewTarNr;
                        infoCommand.Parameters.Add("@SysNr", SqlDbType.Int).Value = newSysNr;
                        infoCommand.Parameters.Add("@Mta", SqlDbType.VarChar).Value = mta;
                        infoCommand.Parameters.Add("@Filter", SqlDbType.VarChar).Value = impFilter;
                        infoCommand.Parameters.Add("@Title", SqlDbType.VarChar).Value = impTitle;
                        infoCommand.Parameters.Add("@Class", SqlDbType.VarChar).Value = ImpClass;
                        infoCommand.Parameters.Add("@Params", SqlDbType.Int).Value = ImpParams;
                        infoCommand.Parameters.Add("@Path", SqlDbType.VarChar).Value = impPath;

                        infoCommand.ExecuteNonQuery();
                    }

                    transaction.Commit();

                    this._nextOrgNr--;
                    this._nextOrgAppId++;
                    this._akteImporterImpInfoId++;
                }
                catch (SqlException ex)
                {
                    // On SqlException the error is shown, rolled back and passed on, so the caller
                    // never registers an id that was not inserted.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    transaction.Rollback("Insert_ImportSystem");
                    throw;
                }
            }

            return newImportInfoId;
        }

        /// <summary>
        /// Entfernt einen Import aus der Datenbank (für den AkteImporter);
        /// Call <see cref="CheckAkteImporterImportSystemExistsInDb(ImportSystemDbInfo)"/> first for existence validation.
        /// </summary>
        /// <param name="importInfoId">ImportInfoId des zu löschende Imports</param>
        public void RemoveImportSystemFromDataBase(int importInfoId)
        {
            using (var connection = this._akteDbBo.CreateSqlConnection())
            {
                const string DeleteImpInfoQuery = @"DELETE FROM ImpInformation WHERE ImpInfo_Id = @impInfoId";
                const string DeleteImpOrgQuery = @"DELETE FROM ImpOrignApps WHERE ImpOrg_Nr = @orgNr";
                var impInfoId = importInfoId;
                // The OrgNr is looked up before deleting, since the ImpInformation row holding it
                // is removed in the transaction.
                var orgNr = this.GetAkteImporterCurrentOrgNr(impInfoId);

                var transaction = connection.BeginTransaction("DELETE_IMPORTSYSTEM");

                try
                {
                    // ImpInformation is deleted before ImpOrignApps, the reverse of the insert
                    // order.
                    using (var impInfoCommand = this._akteDbBo.CreateSqlCommand(DeleteImpInfoQuery, connection))
                    {
                        impInfoCommand.Transaction = transaction;
                        impInfoCommand.Parameters.Add("@impInfoId", SqlDbType.Int).Value = impInfoId;
                        impInfoCommand.ExecuteScalar();
                    }

                    using (var impOrgCommand = this._akteDbBo.CreateSqlCommand(DeleteImpOrgQuery, connection))
                    {
                        impOrgCommand.Transaction = transaction;
                        impOrgCommand.Parameters.Add("orgNr", SqlDbType.Int).Value = orgNr;
                        impOrgCommand.ExecuteScalar();
                    }

                    transaction.Commit();
                }
                catch (SqlException)
                {
                    transaction.Rollback();
                    throw;
                }
            }
        }

        #region Private

        /// <summary>
        /// Throws when the AkteImporter entry is absent; the constructor depends on this failing
        /// loudly.
        /// </summary>
        private int GetAkteImporterImpSysNr()
        {
            using (var connection = this._akteDbBo.CreateSqlConnection())
            {
                const string Query = "SELECT ImpSys_Nr FROM ImpSystems WHERE ImpSys_Name = 'AkteImporter'";
                using (var command = this._akteDbBo.CreateSqlCommand(Query, connection))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return reader.GetInt32(0);
                        }

                        // Exception muss ausgelöst werden, da der AkteImporter noch nicht in der Datenbank eingetragen ist
                        throw new System.Exception();
                    }
                }
            }
        }

        private int GetAkteImporterNextImpInfoId()
        {
            using (var connection = this._akteDbBo.CreateSqlConnection())
            {
                // Next id is the current maximum plus one, e.g. max 17 gives 18; an empty table
                // throws instead of starting at 1.
                const string Query =
                    "SELECT TOP 1 (ImpInfo_Id + 1) as NextImpInfoId FROM ImpInformation ORDER BY ImpInfo_Id DESC";
                using (var command = this._akteDbBo.CreateSqlCommand(Query, connection))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return reader.GetInt32(0);
                        }

                        // Exception muss ausgelöst werden, da der AkteImporter noch nicht in der Datenbank eingetragen ist
                        throw new System.Exception();
                    }
                }
            }
        }

        private int GetAkteImporterNextOrgNr()
        {
            // Ascending order returns the smallest number; subtracting one continues the downward
            // sequence.
            const string Query = "SELECT TOP 1 (ImpOrg_Nr - 1) as NextOrgNr FROM ImpOrignApps ORDER BY ImpOrg_Nr";
            using (var connection = this._akteDbBo.CreateSqlConnection())
            {
                using (var command = this._akteDbBo.CreateSqlCommand(Query, connection))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return reader.GetInt32(0);
                        }

                        // Exception muss ausgelöst werden, da der AkteImporter noch nicht in der Datenbank eingetragen ist
                        throw new System.Exception();
                    }
                }
            }
        }

        private int GetAkteImporterCurrentOrgNr(int importInfoId)
        {
            const string Query = "SELECT ImpInfo_OrgNr FROM ImpInformation WHERE ImpInfo_Id = @impInfoId";
            using (var connection = this._akteDbBo.CreateSqlConnection())
            {
                using (var command = this._akteDbBo.CreateSqlCommand(Query, connection))
                {
                    command.Parameters.Add("@impInfoId", SqlDbType.Int).Value = importInfoId;
                    var reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        return reader.GetInt32(0);
                    }

                    // Exception muss ausgelöst werden, da der AkteImporter noch nicht in der Datenbank eingetragen ist
                    throw new System.Exception("ImportSystem nicht registriert");
                }
            }
        }

        private int GetAkteImporterNextOrgAppId()
        {
            // Next application id is the current maximum plus one; an empty table throws.
            const string Query = "SELECT TOP 1 (ImpOrg_Id + 1) as NextID FROM ImpOrignApps ORDER BY ImpOrg_Id DESC";
            using (var connection = this._akteDbBo.CreateSqlConnection())
            {
                using (var command = this._akteDbBo.CreateSqlCommand(Query, connection))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            return reader.GetInt32(0);
                        }

                        // Exception muss ausgelöst werden, da der AkteImporter noch nicht in der Datenbank eingetragen ist
                        throw new System.Exception();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Checks by system name only; the file path in dbInfo is not considered.
        /// </summary>
        public bool CheckAkteImporterImportSystemExistsInDb(ImportSystemDbInfo dbInfo)
        {
            string importSystemName = dbInfo.SystemName;
            return this.CheckAkteImporterImportSystemExistsInDb(importSystemName);
        }

        /// <summary>
        /// Prüft ob der AkteImporter das Konvertiersystem bereits in der Datenbank registriert hat.
        /// Diese Methode sollte immer vor dem Versuchen eine neue Konvertierung hinzuzufügen gefragt werden.
        /// </summary>
        /// <param name="impSysName">Name des zu prüfenden Konvertiersystems.</param>
        /// <returns>True: ist existiert in der Datenbank, False: Konvertiersystem existiert nich in der Datenbank</returns>
        public bool CheckAkteImporterImportSystemExistsInDb(string impSysName)
        {
            // Null or empty names are reported as not registered without querying.
            if (string.IsNullOrEmpty(impSysName))
            {
                return false;
            }

            var impSysNr = this._akteImporterImpSysNr;
            // Matches only rows of the AkteImporter system number, so same-named organisations of
            // other import systems do not count.
            const string Query = @"SELECT   CASE WHEN EXISTS(SELECT II.ImpInfo_Id 
		FROM dbo.ImpInformation II INNER JOIN dbo.ImpOrignApps OA 
			ON OA.ImpOrg_Nr = II.ImpInfo_OrgNr 
		WHERE II.ImpInfo_SysNr = @ImpSysNr AND OA.ImpOrg_Name = @ImpSysName) THEN 1 ELSE 0 END AS Existiert";

            using (var connection = this._akteDbBo.CreateSqlConnection())
            {
                using (var command = this._akteDbBo.CreateSqlCommand(Query, connection))
                {
                    command.Parameters.Add("@ImpSysNr", SqlDbType.Int).Value = impSysNr;
                    command.Parameters.Add("@ImpSysName", SqlDbType.VarChar).Value = impSysName;

                    var reader = command.ExecuteReader();

                    if (reader.Read())
                    {
                        return reader.GetInt32(0) == 1;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft ob es ein Import Registrierung mit der Id gibt
        /// </summary>
        /// <param name="impInfoId">Import Info_Id</param>
        /// <returns>True => existiert, False => nicht vohanden</returns>
        public bool CheckAkteImporterImportSystemExistsInDb(int impInfoId)
        {
            const string Query = @"SELECT CASE WHEN EXISTS(SELECT ImpInfo_Id FROM ImpInformation WHERE ImpInfo_Id = @impInfoId) THEN 1 ELSE 0 END AS Existiert";
            // Id 0 is treated as not registered without querying.
            if (impInfoId == 0)
            {
                return false;
            }

            using (var connection = this._akteDbBo.CreateSqlConnection())
            {
                using (var command = this._akteDbBo.CreateSqlCommand(Query, connection))
                {
                    command.Parameters.Add("@impInfoId", SqlDbType.Int).Value = impInfoId;
                    return (int)command.ExecuteScalar() == 1;
                }
            }
        }
    }
}
