/*
 * Registers a user absence and, for some companies and absence types, deactivates that user's
 * agendas over the absence period. Processo opens a transaction and calls
 * InsertUsuarioAfastamento. That method inserts the absence with the transaction's context and
 * looks up the user's company through a second Context. For four company ids and seven listed
 * absence types it calls AgendaBusiness.DesativarAgendasUsuarioFerias with the absence start and
 * end. Any failure is written to the shared Retorno, and Processo then rolls back; otherwise it
 * commits.
 */
using MibeTec.Global;
using QualeMex.Usuarios;
using ZenraVel.Retornos;
using System;
using System.Data.Entity;
using System.Linq;
using SydeRo;
using WellaNix.Usuarios;
using QualeMex.Global;
using MibeTec.Usuarios;

namespace MibeTec.UsuarioAfastamentos
{
    public class ProcessoCadastroAfastamento : ProcessoGame
    {
        /// <summary>
        /// Holds the new absence id once the insert succeeds. It is set before the agenda step, so
        /// it keeps its value even if that step later fails and the insert is rolled back.
        /// </summary>
        public int IdUsuarioAfastamento { get; set; }
        /// <summary>
        /// The DTO given to the constructor; read for the insert, the user lookup, the type check
        /// and the date range.
        /// </summary>
        private UsuarioAfastamentoDTO UsuarioAfastamentos { get; set; }
        /// <summary>
        /// Fixed to 0 and to the current time; assignments are not kept.
        /// </summary>
        public override int IdIndicador { get { return 0; } set { value = 0; } }

        public override DateTime DataReferencia { get { return DateTime.Now; } set { value = DateTime.Now; } }

        public ProcessoCadastroAfastamento(UsuarioAfastamentoDTO UsuarioAfastamento)
        {
            UsuarioAfastamentos = UsuarioAfastamento;
        }

        public override void ValidarProcesso(Retorno retorno)
        {
        }

        public override void Processo(Retorno retorno)
        {      
            using (var context = new Context())
            {
                // Only the absence insert uses this transaction's context.
                using (var transaction = context.Database.BeginTransaction())
                {
                    InsertUsuarioAfastamento(context, UsuarioAfastamentos, retorno);

                    // Covers failures from both the insert and the agenda step, since both report
                    // through retorno.
                    if (!retorno.Sucesso)
                    {
                        transaction.Rollback();
                        return;
                    }

                    // Reached only when neither step set Sucesso to false.
                    transaction.Commit();

                }
            }
         }

        private void InsertUsuarioAfastamento(Context context, UsuarioAfastamentoDTO UsuarioAfastamento, Retorno retorno)
        {
            // A second Context, separate from the transaction's one, used only for the company
            // lookup below.
            var _context = new Context();
            // The insert gets the transaction's context, so it is undone if the agenda step fails.
            var usuarioAfastamentoRetorno = new UsuarioAfastamentoBusiness().InsertUsuarioAfastamentoCadastro(context, UsuarioAfastamento);
            if (!usuarioAfastamentoRetorno.Sucesso)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = usuarioAfastamentoRetorno.Mensagem;
                return;
            }
            IdUsuarioAfastamento = usuarioAfastamentoRetorno.Data;

                // FirstOrDefault on an int yields 0 when no user has this id, and 0 matches none
                // of the company branches, so no agenda is touched.
                var idEmpresa = _context.Usuarios.Where(w => w.Id == UsuarioAfastamento.IdUsuario).Select(s => s.IdEmpresa).FirstOrDefault();
                
                // The branches for company ids 3, 44, 64 and 58 test the same seven absence types
                // and make the same call, so a change to the rule has to be repeated in each of
                // them.
                if (idEmpresa == 3)
                {
                    // Example: company 3 with type 36 reaches the agenda call, while type 21 is
                    // not in the list and leaves the agendas alone.
                    if (UsuarioAfastamento.IdTipoUsuarioAfastamento == 22  ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 23  ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 27  ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 20  ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 19  ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 36  ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 35
                            )
                    {
                        // Receives only the user id and the absence start and end; no context is
                        // passed.
                        var agendaRetorno = new MibeTec.Global.AgendaBusiness().DesativarAgendasUsuarioFerias(UsuarioAfastamento.IdUsuario, UsuarioAfastamento.DataInicio, UsuarioAfastamento.DataFim);
                        // An agenda failure copies its message into retorno, which makes Processo
                        // roll back the absence insert.
                        if (!agendaRetorno.Sucesso)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = agendaRetorno.Mensagem;
                            return;
                        }
                    }
                }
                else if (idEmpresa == 44)
                {
                    // Same type list and call as the branch for company 3.
                    if (UsuarioAfastamento.IdTipoUsuarioAfastamento == 22 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 23 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 27 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 20 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 19 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 36 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 35
                            )
                    {
                        // Failure handling matches the company 3 branch: the message is copied and
                        // the insert is rolled back.
                        var agendaRetorno = new MibeTec.Global.AgendaBusiness().DesativarAgendasUsuarioFerias(UsuarioAfastamento.IdUsuario, UsuarioAfastamento.DataInicio, UsuarioAfastamento.DataFim);
                        if (!agendaRetorno.Sucesso)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = agendaRetorno.Mensagem;
                            return;
                        }
                    }
                }
                else if (idEmpresa == 64)
                {
                    // Same type list and call as the branch for company 3.
                    if (UsuarioAfastamento.IdTipoUsuarioAfastamento == 22 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 23 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 27 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 20 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 19 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 36 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 35
                            )
                    {
                        // On failure the message is copied into retorno and Processo rolls back.
                        var agendaRetorno = new MibeTec.Global.AgendaBusiness().DesativarAgendasUsuarioFerias(UsuarioAfastamento.IdUsuario, UsuarioAfastamento.DataInicio, UsuarioAfastamento.DataFim);
                        if (!agendaRetorno.Sucesso)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = agendaRetorno.Mensagem;
                            return;
                        }
                    }
                }
                else if (idEmpresa == 58)
                {
                    // Same type list and call as the branch for company 3.
                    if (UsuarioAfastamento.IdTipoUsuarioAfastamento == 22 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 23 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 27 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 20 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 19 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 36 ||
                            UsuarioAfastamento.IdTipoUsuarioAfastamento == 35
                            )
                    {
                        // On failure the message is copied into retorno and Processo rolls back.
                        var agendaRetorno = new MibeTec.Global.AgendaBusiness().DesativarAgendasUsuarioFerias(UsuarioAfastamento.IdUsuario, UsuarioAfastamento.DataInicio, UsuarioAfastamento.DataFim);
                        if (!agendaRetorno.Sucesso)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = agendaRetorno.Mensagem;
                            return;
                        }
                    }
                }
        }



    }
}
