/*
 * Reads and changes the links between users and clients, mixing named commands run through the
 * inherited ExecuteDataTable with entity-context access. Lookups come in two forms, one opening
 * its own context and one using the caller's so that changes share its unit of work. Listing and
 * export queries take optional id arrays, which are flattened to strings before being sent.
 * Activation is a toggle of the Ativo flag, and moving a user to a new client first deactivates
 * that user's other active links.
 */
using BelreVik.Base;
using ZenraVel.Funcoes;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using WellaNix.Usuarios;
using QualeMex.Usuarios;
using SydeRo;
using System;

namespace BelreVik.Clientes
{
    public class UsuarioClienteRepositorio : BaseRepositorio<UsuarioCliente>
    {
        
        /// <summary>
        /// Opens and disposes its own context. Returns the first active link for the pair, or null
        /// when there is none.
        /// </summary>
        public UsuarioCliente SelectIdUsuarioCliente(int idUsuario, int idCliente)
        {
            var UsuarioClienteEntidade = new UsuarioCliente();

            using (Context _ctx = new Context())
            {
               return (_ctx.UsuarioClientes.Where(f => f.IdUsuario == idUsuario && f.IdCliente == idCliente && f.Ativo == true).FirstOrDefault());
            }
        }


        /// <summary>
        /// Same lookup on the caller's context, so the entity stays tracked and can be changed and
        /// saved with it.
        /// </summary>
        public UsuarioCliente SelectIdUsuarioCliente(Context contexto ,int idUsuario, int idCliente)
        {
            var UsuarioClienteEntidade = new UsuarioCliente();

            return (contexto.UsuarioClientes.Where(f => f.IdUsuario == idUsuario && f.IdCliente == idCliente && f.Ativo == true).FirstOrDefault());
            
        }

        /// <summary>
        /// Deactivates every active link of the user except the one for IdCliente. Because the
        /// filter selects only active rows, the negation always sets Ativo to false.
        /// </summary>
        public void DesativarUsuarioClienteAtivas(Context contexto ,int IdUsuario, int IdCliente)
        {
                   
                    // ToList loads all matching rows before the loop, so saving inside it does not
                    // disturb an open query.
                    foreach (UsuarioCliente RegistroAtivo in contexto.UsuarioClientes.Where(f => f.IdUsuario == IdUsuario && f.IdCliente != IdCliente && f.Ativo == true).ToList())
                    {
                        RegistroAtivo.Ativo = !RegistroAtivo.Ativo;
                        RegistroAtivo.DataAtualizacao = System.DateTime.Now;
                        // Saving per row commits each deactivation separately, so a failure
                        // partway leaves earlier rows already saved.
                        contexto.SaveChanges();
                    }
            }


        /// <summary>
        /// Returns the first row mapped to the DTO, or null if the id matches nothing.
        /// </summary>
        public UsuarioClienteCadastroDTO SelectUsuarioClientePorId(int Id)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@Id", Id));
            return Geral.ToList<UsuarioClienteCadastroDTO>(ExecuteDataTable("SelectUsuarioClientePorId", ListaParametros)).FirstOrDefault();
        }

        
        public DataSet SelectUsuarioClienteCadastro(int IdEmpresa, int[] IdUsuarios, int[] IdCliente, bool Status)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            // A null array is passed as a null value instead of a converted string, for example
            // new[] {3, 7} is flattened while null is not.
            ListaParametros.Add(new SqlParameter("@IdUsuarios", (IdUsuarios == null ? null : Geral.ConvertIntArrayToString( IdUsuarios ) )));
            ListaParametros.Add(new SqlParameter("@IdCliente", (IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente))));
            ListaParametros.Add(new SqlParameter("@Status", Status));


            DataTable dt = ExecuteDataTable("SelectUsuarioClienteCadastro", ListaParametros);
            return new DataSet("table") { Tables = { dt } };
        }

        /// <summary>
        /// Takes the same parameters as the listing query but runs the export command, returning
        /// its table wrapped in a DataSet.
        /// </summary>
        public DataSet SelectUsuarioClienteExtrair(int IdEmpresa, int[] IdUsuarios, int[] IdCliente, bool Status)
        {
            ListaParametros = new List<SqlParameter>();

            ListaParametros.Add(new SqlParameter("@IdEmpresa", IdEmpresa));
            ListaParametros.Add(new SqlParameter("@IdUsuarios", (IdUsuarios == null ? null : Geral.ConvertIntArrayToString(IdUsuarios))));
            ListaParametros.Add(new SqlParameter("@IdCliente", (IdCliente == null ? null : Geral.ConvertIntArrayToString(IdCliente))));
            ListaParametros.Add(new SqlParameter("@Status", Status));


            DataTable dt = ExecuteDataTable("SelectUsuarioClienteExtrair", ListaParametros);
            return new DataSet("table") { Tables = { dt } };
        }

        /// <summary>
        /// Flips the current state, so calling it twice restores the original value. The id must
        /// exist, or the null entity throws.
        /// </summary>
        public void AtivarDesativar(int Id) {
            using (Context Contexto = new Context())
            {

                UsuarioCliente usuarioCliente = Contexto.UsuarioClientes.Where(f => f.Id == Id).FirstOrDefault();

                usuarioCliente.Ativo = !usuarioCliente.Ativo;
                usuarioCliente.DataAtualizacao = DateTime.Now;
                Contexto.SaveChanges();
            }
        }
   }
}
