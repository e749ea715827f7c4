using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using WellaNix.Base;

namespace BelreVik.Base
{
    /// <summary>
    /// Base of every repository: runs the stored procedures of the database with the parameters
    /// the repository gathers in ListaParametros, and saves or reads entities of type T through
    /// the Entity Framework context (SydeRo.Context), the caller's one when it is passed in.
    /// </summary>
    public class BaseRepositorio<T> where T : class
    {
        #region [ Atributos ]

        /// <summary>
        /// Parameters for the next procedure call. Each repository method rebuilds the list
        /// before running its procedure.
        /// </summary>
        public List<SqlParameter> ListaParametros { get; set; }

        #endregion

        #region [ Construtor ]

        public BaseRepositorio()
        {
            ListaParametros = new List<SqlParameter>();
        }

        #endregion

        #region [ Conexão ]

        /// <summary>
        /// The connection string the Context uses. The Context passes no name to its base
        /// constructor, so Entity Framework looks for the full name of the context type and then
        /// for its class name; the same names are read here.
        /// </summary>
        protected static string ConnectionString
        {
            get
            {
                var conexao = ConfigurationManager.ConnectionStrings[typeof(SydeRo.Context).FullName]
                    ?? ConfigurationManager.ConnectionStrings[typeof(SydeRo.Context).Name];

                if (conexao == null)
                    throw new ConfigurationErrorsException("Connection string '" + typeof(SydeRo.Context).Name + "' não encontrada.");

                return conexao.ConnectionString;
            }
        }

        /// <summary>
        /// Builds the command for the stored procedure. A parameter whose Value is null is not sent,
        /// so the procedure's own default applies.
        /// </summary>
        private static SqlCommand CriarComando(SqlConnection conexao, string procedure, List<SqlParameter> parametros)
        {
            var comando = new SqlCommand(procedure, conexao)
            {
                CommandType = CommandType.StoredProcedure
            };

            if (parametros != null)
                comando.Parameters.AddRange(parametros.ToArray());

            return comando;
        }

        #endregion

        #region [ Procedures ]

        /// <summary>
        /// Runs the procedure and returns its first result set.
        /// </summary>
        public DataTable ExecuteDataTable(string procedure, List<SqlParameter> parametros)
        {
            var tabela = new DataTable();

            using (var conexao = new SqlConnection(ConnectionString))
            using (var comando = CriarComando(conexao, procedure, parametros))
            {
                try
                {
                    using (var adaptador = new SqlDataAdapter(comando))
                        adaptador.Fill(tabela);
                }
                finally
                {
                    // Frees the parameters so the same list can be passed to another command.
                    comando.Parameters.Clear();
                }
            }

            return tabela;
        }

        /// <summary>
        /// Runs the procedure and returns the first column of its first row, or null when it
        /// returns no row.
        /// </summary>
        public object ExecuteScalar(string procedure, List<SqlParameter> parametros)
        {
            using (var conexao = new SqlConnection(ConnectionString))
            using (var comando = CriarComando(conexao, procedure, parametros))
            {
                try
                {
                    conexao.Open();
                    return comando.ExecuteScalar();
                }
                finally
                {
                    comando.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Runs the procedure for its effect only.
        /// </summary>
        public void ExecuteNonQuery(string procedure, List<SqlParameter> parametros)
        {
            using (var conexao = new SqlConnection(ConnectionString))
            using (var comando = CriarComando(conexao, procedure, parametros))
            {
                try
                {
                    conexao.Open();
                    comando.ExecuteNonQuery();
                }
                finally
                {
                    comando.Parameters.Clear();
                }
            }
        }

        #endregion

        #region [ Entidades ]

        /// <summary>
        /// Every row of T as a query on a context of the repository's own, outside any caller's
        /// transaction.
        /// </summary>
        public IQueryable<T> GetAll()
        {
            return new SydeRo.Context().Set<T>();
        }

        /// <summary>
        /// The row of T with the given key, or null.
        /// </summary>
        public T GetById(int id)
        {
            using (var contexto = new SydeRo.Context())
            {
                return contexto.Set<T>().Find(id);
            }
        }

        /// <summary>
        /// Inserts the entity (Id 0) or updates it (Id above 0) in a context of its own and returns
        /// it with its Id filled.
        /// </summary>
        public T Save(T entity)
        {
            using (var contexto = new SydeRo.Context())
            {
                return Save(contexto, entity);
            }
        }

        /// <summary>
        /// Inserts the entity (Id 0) or updates it (Id above 0) through the caller's context, so
        /// it joins the caller's transaction, and returns it with its Id filled.
        /// </summary>
        public T Save(SydeRo.Context context, T entity)
        {
            var entrada = context.Entry(entity);

            if (entrada.State == EntityState.Detached)
            {
                var id = (entity as BaseEntidade)?.Id ?? 0;

                if (id > 0)
                {
                    // A row with the same key already tracked by this context takes the values.
                    var existente = context.Set<T>().Local.FirstOrDefault(f => (f as BaseEntidade)?.Id == id);

                    if (existente != null)
                        context.Entry(existente).CurrentValues.SetValues(entity);
                    else
                    {
                        context.Set<T>().Attach(entity);
                        context.Entry(entity).State = EntityState.Modified;
                    }
                }
                else
                {
                    // A new row without an inclusion date gets now (SQL Server's datetime holds no year 1).
                    if (entity is BaseEntidade nova && nova.DataInclusao == default(System.DateTime))
                        nova.DataInclusao = System.DateTime.Now;
                    // The entity's own set: a repository over BaseEntidade saves its concrete entity.
                    context.Set(entity.GetType()).Add(entity);
                }
            }

            context.SaveChanges();

            return entity;
        }

        #endregion
    }
}
