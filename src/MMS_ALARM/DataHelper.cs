using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlServerCe;

namespace MMS_ALARM
{
	/// <summary>
	/// 데이터베이스 처리를 위한 모듈.
	/// </summary>
	public class DataHelper
	{
		/// <summary>
		/// Only one connection object is kept per instance, and every method shares it unless a
		/// connection is passed in.
		/// </summary>
		private string _connectionString;
        private int _commandTimeout;

        private SqlCeConnection _connection;

        //데이터 리더 반환여부(이 변수가 true일때만 소멸자에서 연결리소스 해제)
        private bool _isCallReturnDataReader;

        /// <summary>
        /// 생성자
        /// </summary>
          public DataHelper()
          {
              // Reading ConnectionString here fills in the default database file path before the
              // connection is created.
              if (!String.IsNullOrEmpty(this.ConnectionString))
              {
                  _connection = new SqlCeConnection(this._connectionString);
              }
              else
              {
                  throw new Exception("데이터베이스 연결 문자열이 설정되지 않았습니다.");
              }
          }

		/// <summary>
		/// 데이터베이스 연결에 필요한 문자열.
		/// </summary>
		public string ConnectionString
		{
			get 
			{ 
				if(_connectionString == null)
				{
					// DataDirectory is resolved at run time to the application's data folder, so
					// the database file is looked up there.
					String connectionString = "Data Source = |DataDirectory|\\AlarmDatabase.sdf";

					if(!String.IsNullOrEmpty(connectionString))
					{
						_connectionString = connectionString;
                    }
                }					
				return _connectionString; 
			}
			set 
			{ 
				_connectionString = value; 

				// Only an open connection is closed and disposed before it is replaced; a closed
				// one is simply replaced by the new object.
				if(_connection!= null && _connection.State != ConnectionState.Closed)
				{
					_connection.Close();
                    _connection.Dispose();
				}

                // Setting the string always creates a new connection, so any command still holding
                // the old object keeps using it.
                _connection = new SqlCeConnection(_connectionString);
            }
		}

		/// <summary>
		/// Command 실행 타임아웃.
		/// </summary>
		public int CommandTimeout
		{
			get{ return _commandTimeout; }
			set{ _commandTimeout = value; }
		}

		public SqlCeConnection ActiveConnection
		{
			get { return _connection; }
		}

		/// <summary>
		/// 소멸자.
		/// </summary>
		~DataHelper()
		{ 
			// While a reader has been handed out, the connection is left to the reader, which
			// closes it itself through CloseConnection.
			if(_connection != null && _connection.State != ConnectionState.Closed && !_isCallReturnDataReader)
			{
                _connection.Close();
                _connection.Dispose();
                _connection = null;
			}
            _isCallReturnDataReader = false;
        }

        /// <summary>
        /// 파라메터배열을 지정된 connection 개체의 command 개체에 연결한다.	
        /// </summary>
        /// <param name="command"></param>
        /// <param name="parameters"></param>
        public void AttachParameters(SqlCeCommand command, params SqlCeParameter[] parameters)
        {
            if (parameters != null)
            {
                foreach (SqlCeParameter parameter in parameters)
                {
                    if (parameter != null)
                    {
                        // Input and InputOutput values of null become DBNull so that they are sent
                        // to the database as SQL NULL; output parameters are left as they are.
                        if (parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input)
                        {
                            if (parameter.Value == null)
                            {
                                parameter.Value = DBNull.Value;
                            }
                        }
                        // A parameter can be added to only one command's collection at a time,
                        // which is why the callers clear their collections after running.
                        command.Parameters.Add(parameter);
                    }
                }
            }
        }

        /// <summary>
        /// command 객체에 실행을 위한 속성 부여한다.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="commandType"></param>
        /// <param name="parameters"></param>
        public void PrepareCommand(SqlCeCommand command, CommandType commandType, params SqlCeParameter[] parameters)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command", "command 객체는 null일 수 없습니다.");
            }

            // A connection the command already has is kept, so this class's connection is used
            // only when the command has none.
            if (command.Connection == null)
            {
                command.Connection = _connection;
            }

            command.CommandType = commandType;
            command.CommandTimeout = _commandTimeout;

            // The connection is opened here and stays open; each caller decides whether and when
            // to close it.
            if (command.Connection.State != ConnectionState.Open)
            {
                command.Connection.Open();
            }

            if (parameters != null)
            {
                AttachParameters(command, parameters);
            }
        }

        /// <summary>
        /// Same steps as the public version, except that a command with no connection is given the
        /// connection passed in.
        /// </summary>
        private void PrepareCommand(SqlCeConnection conn, SqlCeCommand command, CommandType commandType, params SqlCeParameter[] parameters)
        {
            if (command == null)
            {
                throw new ArgumentNullException("command", "command 객체는 null일 수 없습니다.");
            }

            if (command.Connection == null)
            {
                command.Connection = conn;
            }

            command.CommandType = commandType;
            command.CommandTimeout = _commandTimeout;

            if (command.Connection.State != ConnectionState.Open)
            {
                command.Connection.Open();
            }

            if (parameters != null)
            {
                AttachParameters(command, parameters);
            }
        }

        #region INSERT, UPDATE, DELETE 관련
        /// <summary>
        /// 지정된 commandText를 실행하고 실행하고 영향받은 행의 갯수를 반환한다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="commandType"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string commandText, CommandType commandType, params SqlCeParameter[] parameters)
        {
            int rowCount = 0;

            try
            {
                // The command is disposed at the end, but the shared connection is closed only in
                // the finally block.
                using (SqlCeCommand command = new SqlCeCommand(commandText, _connection))
                {
                    this.PrepareCommand(command, commandType, parameters);
                    rowCount = command.ExecuteNonQuery();
                    command.Parameters.Clear();
                }

                return rowCount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The connection is closed after success and after failure alike, so every call
                // opens it again.
                _connection.Close();
            }

        }

        /// <summary>
        /// CommandType.Text 커맨드를 실행시키고 영향받은 줄의 개수를 반환한다. (커넥션은 복귀시 자동으로 close된다.)
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string commandText, params SqlCeParameter[] parameters)
        {
            return this.ExecuteNonQuery(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// CommandType.Text 커맨드를 실행시키고 영향받은 줄의 개수를 반환한다. (커넥션은 복귀시 자동으로 close된다.)
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(String commandText)
        {
            return this.ExecuteNonQuery(commandText, CommandType.Text, null);
        }

        /// <summary>
        /// 커넥트된 DB에 업데이트 쿼리를 실행하고 관련된 칼럼값을 반환한다.(항상 DB를 Close한다.)
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="commandType"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public object ExecuteScalar(string commandText, CommandType commandType, params SqlCeParameter[] parameters)
        {
            object retValue = null;
            try
            {
                using (SqlCeCommand command = new SqlCeCommand(commandText, _connection))
                {
                    this.PrepareCommand(command, commandType, parameters);
                    // Returns the first column of the first row, or null when the result has no
                    // rows.
                    retValue = command.ExecuteScalar();
                    command.Parameters.Clear();
                }
                return retValue;
            }
            catch( Exception ex )
            {
                throw ex;
            }
            finally
            {
                _connection.Close();
            }
        }

        /// <summary>
        /// 커넥트된 DB에 업데이트 쿼리를 실행하고 관련된 칼럼값을 반환한다.(항상 DB를 Close한다.)
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public object ExecuteScalar(string commandText, params SqlCeParameter[] parameters)
        {
            return this.ExecuteScalar(commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// 커넥트된 DB에 업데이트 쿼리를 실행하고 관련된 칼럼값을 반환한다.(항상 DB를 Close한다.)
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public object ExecuteScalar(String commandText)
        {
            return this.ExecuteScalar(commandText, CommandType.Text, null);
        }

        /// <summary>
        /// 외부에서 지정해준 커넥션에 대해 업데이트 수행
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="commandText"></param>
        /// <param name="commandType"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(SqlCeConnection conn, string commandText, CommandType commandType, params SqlCeParameter[] parameters)
        {
            int rowCount = 0;

            // The connection passed in is opened if needed and is never closed here; closing it is
            // the caller's job.
            using (SqlCeCommand command = new SqlCeCommand(commandText, conn))
            {
                this.PrepareCommand(conn, command, commandType, parameters);
                rowCount = command.ExecuteNonQuery();
                command.Parameters.Clear();
            }

            return rowCount;
        }

        /// <summary>
        /// 외부에서 지정해준 커넥션에 대해 업데이트 수행
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="commandText"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(SqlCeConnection conn, string commandText, params SqlCeParameter[] parameters)
        {
            return this.ExecuteNonQuery(conn, commandText, CommandType.Text, parameters);
        }

        /// <summary>
        /// 외부에서 지정해준 커넥션에 대해 업데이트 수행
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(SqlCeConnection conn, string commandText)
        {
            return this.ExecuteNonQuery(conn, commandText, CommandType.Text, null);
        }
        # endregion

        #region SELECT 관련

        /// <summary>
        /// 쿼리를 실행하고 실행하고 결과를 SqlCeDataReader에 반환한다.(보낸 곳에서 DB Close필요.)
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="commandType"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public SqlCeDataReader ExecuteReader(string commandText, CommandType commandType, params SqlCeParameter[] parameters)
        {
            try
            {
                SqlCeDataReader rdr = null;

                // The flag is set before anything else and is never cleared on the normal path, so
                // the finalizer leaves the connection alone from then on.
                this._isCallReturnDataReader = true;

                SqlCeCommand command = new SqlCeCommand(commandText, _connection);
                this.PrepareCommand(command, commandType, parameters);
                // Closing the returned reader also closes the shared connection, so the caller
                // must close the reader.
                rdr = command.ExecuteReader(CommandBehavior.CloseConnection);

                // Detaches the parameters from this command so that the same parameter objects can
                // be added to another command.
                command.Parameters.Clear();

                return rdr;
            }
            catch (Exception ex)
            {
                // On failure no reader exists to close the connection, so it is closed here before
                // the exception is rethrown.
                _connection.Close();
                throw ex;
            }
        }

        /// <summary>
        /// CommandType.Text 커맨드를 실행시키고 결과를 SqlCeDataReader에 반화한다.(보낸 곳에서 DB Close필요.)
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public SqlCeDataReader ExecuteReader(string commandText, params SqlCeParameter[] parameters)
        {
            return this.ExecuteReader(commandText,CommandType.Text, parameters);
        }

        /// <summary>
        /// CommandType.Text 커맨드를 실행시키고 결과를 SqlCeDataReader에 반화한다.(보낸 곳에서 DB Close필요.)
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public SqlCeDataReader ExecuteReader(string commandText)
        {
            return this.ExecuteReader(commandText, CommandType.Text, null);
        }

        /// <summary>
        /// 데이터 테이블을 가져온다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="commandType"></param>
        /// <param name="alias"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string commandText, CommandType commandType, string alias, params SqlCeParameter[] parameters)
        {
            DataTable dataTable;
            // A null alias leaves the table with the default name DataTable supplies; any other
            // alias becomes the table name.
            if (alias == null)
            {
                dataTable = new DataTable();
            }
            else
            {
                dataTable = new DataTable(alias);
            }

            try
            {
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(commandText, _connection))
                {
                    this.PrepareCommand(adapter.SelectCommand, commandType, parameters);
                    adapter.Fill(dataTable);
                    // Clearing after Fill lets the caller reuse the same parameter objects in a
                    // later call.
                    adapter.SelectCommand.Parameters.Clear();
                }
                return dataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _connection.Close();
            }
        }

        /// <summary>
        /// 데이터 테이블을 가져온다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="alias"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string commandText, string alias)
        {
            return GetDataTable(commandText, CommandType.Text, alias, null);
        }

        /// <summary>
        /// 데이터 테이블을 가져온다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string commandText, params SqlCeParameter[] parameters)
        {
            return GetDataTable(commandText, CommandType.Text, null, parameters);
        }

        /// <summary>
        /// 데이터 테이블을 가져온다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string commandText)
        {
            return GetDataTable(commandText, CommandType.Text, null, null);
        }

        /// <summary>
        /// 쿼리를 실행시키고 결과를 DataSet으로 반환한다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="commandType"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string commandText, CommandType commandType, params SqlCeParameter[] parameters)
        {
            // Null table names mean no mappings are added, so the tables get the default names
            // Table, Table1, and so on.
            return this.Fill(commandText, commandType, null, null, parameters);
        }

        /// <summary>
        /// CommandType.Text 커맨드를 실행시키고 결과를 DataSet으로 반환한다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="alias"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string commandText, string alias)
        {
            return this.Fill(commandText, CommandType.Text, null, new string[] { alias }, null);
        }

        /// <summary>
        /// CommandType.Text 커맨드를 실행시키고 결과를 DataSet으로 반환한다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string commandText, params SqlCeParameter[] parameters)
        {
            return this.Fill(commandText, CommandType.Text, null, new string[] { }, parameters);
        }

        /// <summary>
        /// 지정커맨드 실행 결과를 DataSet으로 반환한다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string commandText)
        {
            return this.Fill(commandText, CommandType.Text, null, new string[] { }, null);
        }

        /// <summary>
        /// 커맨드 실행결과를 DataSet에 채운다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="commandType"></param>
        /// <param name="startRecord"></param>
        /// <param name="maxRecords"></param>
        /// <param name="dataSet"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataSet Fill(string commandText, CommandType commandType, int startRecord, int maxRecords, DataSet dataSet, params SqlCeParameter[] parameters)
        {
            try
            {
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(commandText, _connection))
                {
                    this.PrepareCommand(adapter.SelectCommand, commandType, parameters);

                    // A null DataSet is replaced with a new one; a DataSet that is passed in
                    // receives the new tables alongside what it already holds.
                    if (dataSet == null)
                    {
                        dataSet = new DataSet();
                    }

                    adapter.Fill(dataSet, startRecord, maxRecords, DbDataAdapter.DefaultSourceTableName);
                    adapter.SelectCommand.Parameters.Clear();
                }
                return dataSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _connection.Close();
            }
        }

        /// <summary>
        /// 커맨드 실행결과를 지정된 DataSet에 지정된 이름으로 채운다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="commandType"></param>
        /// <param name="dataSet"></param>
        /// <param name="tableNames"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataSet Fill(string commandText, CommandType commandType, DataSet dataSet, string[] tableNames, params SqlCeParameter[] parameters)
        {
            try
            {
                using (SqlCeDataAdapter adapter = new SqlCeDataAdapter(commandText, _connection))
                {
                    this.PrepareCommand(adapter.SelectCommand, commandType, parameters);
                    if (dataSet == null)
                    {
                        dataSet = new DataSet();
                    }

                    if ((tableNames != null) && (tableNames.Length > 0))
                    {
                        // The adapter names its result sets Table, Table1, Table2 and so on; for
                        // example, names {"A","B"} map Table to A and Table1 to B.
                        string tableName = DbDataAdapter.DefaultSourceTableName;

                        for (int i = 0; i < tableNames.Length; i++)
                        {
                            // A null or empty name stops the load, although the mappings already
                            // added for earlier names stay on the adapter.
                            if ((tableNames[i] == null) || (tableNames[i].Length == 0))
                            {
                                throw new ArgumentException("테이블명은 null이거나 빈문자열일 수 없습니다.", "tableNames");
                            }
                            adapter.TableMappings.Add(tableName, tableNames[i]);
                            tableName = DbDataAdapter.DefaultSourceTableName + (i + 1).ToString();
                        }
                    }

                    adapter.Fill(dataSet);
                    adapter.SelectCommand.Parameters.Clear();
                }
                return dataSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _connection.Close();
            }
        }

        /// <summary>
        /// 커맨드 실행결과를 지정된 DataSet에 채운다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="commandType"></param>
        /// <param name="dataSet"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public DataSet Fill(string commandText, CommandType commandType, DataSet dataSet, params SqlCeParameter[] parameters)
        {
            return this.Fill(commandText, commandType, dataSet, null, parameters);
        }

        /// <summary>
        /// 커맨드 실행결과를 지정된 DataSet에 지정된 이름으로 채운다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="dataSet"></param>
        /// <param name="tableNames"></param>
        /// <returns></returns>
        public DataSet Fill(string commandText, DataSet dataSet, string[] tableNames)
        {
            return this.Fill(commandText, CommandType.Text, dataSet, tableNames, null);
        }

        /// <summary>
        /// 커맨드 실행결과를 지정된 DataSet에 지정된 이름으로 채운다.
        /// </summary>
        /// <param name="commandText"></param>
        /// <param name="dataSet"></param>
        /// <returns></returns>
        public DataSet Fill(string commandText, DataSet dataSet)
        {
            return this.Fill(commandText, CommandType.Text, dataSet, new string[] { }, null);
        }

        #endregion

        #region Update 관련

        /// <summary>
        /// Points the adapter's insert, update and delete commands at the shared connection; a
        /// command that is null is left as it is.
        /// </summary>
        private void PrepareSqlCeDataAdapter(SqlCeDataAdapter adapter)
        {
            if (adapter.InsertCommand != null)
            {
                adapter.InsertCommand.Connection = _connection;
            }
            if (adapter.UpdateCommand != null)
            {
                adapter.UpdateCommand.Connection = _connection;
            }
            if (adapter.DeleteCommand != null)
            {
                adapter.DeleteCommand.Connection = _connection;
            }
        }

        /// <summary>
        /// 지정된 데이터셋에 관련된 DB에 업데이트 쿼리를 실행한다.
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="dataSet"></param>
        /// <param name="sourceTableName"></param>
        /// <returns></returns>
        public int Update(SqlCeDataAdapter adapter, DataSet dataSet, string sourceTableName)
        {
            // The connection is neither opened nor closed here, so the adapter works with it in
            // whatever state it is in.
            //어뎁터의 커맨드 commandText에 커넥션 할당해준다.
            this.PrepareSqlCeDataAdapter(adapter);

            // With a table name only that table is written back; with null the adapter's default
            // table mapping is used.
            return
				(sourceTableName != null) ?
				adapter.Update(dataSet, sourceTableName) :
				adapter.Update(dataSet);
        }

        /// <summary>
        /// 지정된 데이터셋에 관련된 DB에 업데이트 쿼리를 실행한다.
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="dataSet"></param>
        public int Update(SqlCeDataAdapter adapter, DataSet dataSet)
        {
            return this.Update(adapter, dataSet, null);
        }

        /// <summary>
        /// 지정된 데이터 테이블에 관련된 DB에 업데이트 쿼리를 실행한다.
        /// </summary>
        /// <param name="adapter"></param>
        /// <param name="dataTable"></param>
        public int Update(SqlCeDataAdapter adapter, DataTable dataTable)
        {
            //어댑터의 커맨드 commandText에 커넥션 할당해준다.
            this.PrepareSqlCeDataAdapter(adapter);

			// Returns the number of rows the adapter reports as updated, and it fails if a changed
			// row has no matching command.
			return adapter.Update(dataTable);
        }

        public int Update(SqlCeDataAdapter adapter, DataRow[] dataRow)
        {
            //어댑터의 커맨드 commandText에 커넥션 할당해준다.
            this.PrepareSqlCeDataAdapter(adapter);

            // Only the rows in the array are sent, each with the command that matches its row
            // state.
            return adapter.Update(dataRow);
        }
        #endregion
    }
}
