/*
 * Handles route schedule rows that tie a user to a client on a weekday: loading them as a DataSet,
 * toggling their active state, searching by client and weekday, and inserting or updating them.
 * InsertRoteiro first resolves the user–client link, reusing the stored one or creating it. It
 * then walks the requested weekdays, updating an existing row for the first one when an Id is
 * given and inserting the rest unless an equal user, client and weekday row already exists.
 * Failures are returned through Retorno; only SelectRoteiro also records the error through
 * ErroBusiness.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Roteiro;
using WellaNix.Roteiros;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Clientes;
using BelreVik.Roteiro;
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace MibeTec.Roteiros
{
    public class RoteiroBusiness : BaseBusiness<RoteiroDTO>
    {
        private readonly RoteiroRepositorio _roteiroRepositorio;
        private readonly UsuarioClienteRepositorio _UsuarioClienteRepositorio;

        public RoteiroBusiness()
        {
            _roteiroRepositorio = new RoteiroRepositorio();
            _UsuarioClienteRepositorio = new UsuarioClienteRepositorio();
        }

        /// <summary>
        /// On failure, the user id, stack trace and message are recorded through ErroBusiness
        /// before a generic message is returned, so the details survive only in that record.
        /// </summary>
        public Retorno<DataSet> SelectRoteiro(int IdUsuario)
        {
            Retorno<DataSet> _ret = new Retorno<DataSet>();

            try
            {
                _ret.Data = _roteiroRepositorio.SelectRoteiro(IdUsuario);                
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                _ret.Sucesso = false;
                _ret.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return _ret;
        }
    
        /// <summary>
        /// The repository decides the new state; this method only sets the message and turns an
        /// exception into a failed result.
        /// </summary>
        public Retorno AtivarDesativarRoteiro(int idRoteiro)
        {
            Retorno _ret = new Retorno();

            try
            {                
                _roteiroRepositorio.AtivarDesativarRoteiro(idRoteiro);
                _ret.Mensagem = "O Roteiro foi alterado com sucesso";
            }
            catch (Exception)
            {
                _ret.Sucesso = false;
                _ret.Mensagem = "Erro ao alterar o Roteiro!";
            }

            return _ret;
        }

        /// <summary>
        /// The arrays and the Ativo flag are passed to the repository unchanged.
        /// </summary>
        public Retorno<DataSet> BuscaClienteDiaSemana(int[] IdCliente, int[] IdDiaSemana, bool Ativo)
        {
            Retorno<DataSet> _ret = new Retorno<DataSet>();

            try
            {
                _ret.Data = _roteiroRepositorio.BuscaClienteDiaSemana(IdCliente, IdDiaSemana, Ativo);
            }
            catch (Exception)
            {
                _ret.Sucesso = false;
                _ret.Mensagem = "Ocorreu um erro ao carregar!";
            }

            return _ret;
        }

        public Retorno InsertRoteiro(RoteiroDTO roteiro)
        {
            Retorno _ret = new Retorno();

            // A zero IdUsuarioCliente means the caller sent no link, so one is looked up or
            // created before any schedule row is written. This block sits outside the try, so an
            // exception here reaches the caller instead of becoming a Retorno message.
            if (roteiro.IdUsuarioCliente == 0)
            {
                var contexto = new SydeRo.Context();
                int idUsuarioCliente = ValidaDuplicidadeUsuarioCliente(contexto, roteiro.IdUsuario, (int)roteiro.IdCliente);
                if (idUsuarioCliente == 0)
                {
                    UsuarioCliente entidadeUsuarioCliente = _UsuarioClienteRepositorio.Save(contexto, InsertEntidadeUsuarioCliente(roteiro.IdUsuario, (int)roteiro.IdCliente));
                    roteiro.IdUsuarioCliente = entidadeUsuarioCliente.Id;
                }
                else
                {
                    roteiro.IdUsuarioCliente = idUsuarioCliente;
                }
            }

            try
            {
                using (var contexto = new SydeRo.Context())
                {
                    Roteiro entidade = contexto.Roteiros.FirstOrDefault(f => f.Id == roteiro.Id);

                    foreach (var item in roteiro.IdDiaSemana)
                    {
                        // When Id > 0 the loaded row takes the first weekday; Id then goes to 0 so
                        // the other weekdays are checked and inserted as new rows. If no row has
                        // that Id, entidade is null and the resulting exception turns into "Erro
                        // ao incluir roteiro!".
                        if (roteiro.Id > 0)
                        {
                            entidade.IdUsuario = roteiro.IdUsuario;
                            entidade.IdEmpresa = roteiro.IdEmpresa;
                            entidade.IdUsuarioCliente = roteiro.IdUsuarioCliente;
                            entidade.IdDiaSemana = item;                            
                            entidade.ReplicarRoteiro = roteiro.ReplicarRoteiro;
                            entidade.Ordem = roteiro.Ordem;
                            entidade.DataAtualizacao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
                            contexto.SaveChanges();
                            roteiro.Id = 0;
                            _ret.Sucesso = true;
                        }
                        else if (ValidaDuplicidadeRoteiro(roteiro.IdUsuario, item, (int)roteiro.IdCliente) == true)
                        {
                            // A duplicate weekday marks failure but does not stop the loop, and a
                            // later successful insert sets Sucesso back to true, so the result
                            // reflects the last weekday handled. For weekdays 2 and 3 where only 2
                            // already exists, weekday 3 is inserted and the call returns success
                            // with the inclusion message. An empty IdDiaSemana list writes
                            // nothing.
                            _ret.Sucesso = false;
                            _ret.Mensagem = "O Roteiro já existe e não poderá ser cadastrado novamente!";
                        }
                        else
                        {
                            // Inserted through the repository's own Save rather than this context;
                            // Data ends up holding the Id of the last row inserted.
                            Roteiro _entidade = _roteiroRepositorio.Save(InsertEntidade(roteiro, item));
                            _ret.Data = _entidade.Id;
                            _ret.Sucesso = true;
                            _ret.Mensagem = "Roteiro incluído com sucesso!";
                        }

                    }
                }

            }

            catch (Exception)
            {
                _ret.Sucesso = false;
                _ret.Mensagem = "Erro ao incluir roteiro!";
            }

            return _ret;
        }

        /// <summary>
        /// Id comes from roteiro.Id, which is not positive on this path, because a positive Id
        /// takes the update branch and is then reset. ReplicarRoteiro and Ordem are set only by the
        /// update branch, not here.
        /// </summary>
        private Roteiro InsertEntidade(RoteiroDTO roteiro, int item)
        {
            Roteiro _entidade = new Roteiro();

            _entidade.Id = roteiro.Id;
            _entidade.IdDiaSemana = item;
            _entidade.IdCliente = roteiro.IdCliente;
            _entidade.IdUsuario = roteiro.IdUsuario;
            _entidade.IdEmpresa = roteiro.IdEmpresa;
            _entidade.IdUsuarioCliente = roteiro.IdUsuarioCliente;
            _entidade.Ativo = true;
            _entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return _entidade;
        }

        /// <summary>
        /// Any row with the same client, weekday and user counts as a duplicate, whether active or
        /// not, since Ativo is not part of the filter.
        /// </summary>
        private bool ValidaDuplicidadeRoteiro(int IdUsuario, int IdDiaSemana, int IdCliente)
        {
            bool ret = false;

            using (var contexto = new SydeRo.Context())
            {
                var listaRoteiro = contexto.Roteiros.FirstOrDefault(f => f.IdCliente == IdCliente && f.IdDiaSemana == IdDiaSemana && f.IdUsuario == IdUsuario);

                if(listaRoteiro != null)
                {
                    ret = true;
                }
            }            

            return ret;
        }

        /// <summary>
        /// Returns 0 when no link exists, and InsertRoteiro reads 0 as the signal to create one.
        /// </summary>
        private int ValidaDuplicidadeUsuarioCliente(SydeRo.Context contexto, int idUsuario, int idCliente)
        {
            int result = 0;
            var usuarioCliente = _UsuarioClienteRepositorio.SelectIdUsuarioCliente(contexto, idUsuario, idCliente);

            if(usuarioCliente != null)
            {
                result = usuarioCliente.Id;
            }

            return result;
        }

        /// <summary>
        /// A new link starts active and is stamped with the current local time.
        /// </summary>
        private UsuarioCliente InsertEntidadeUsuarioCliente(int IdUsuario, int IdCliente)
        {
            UsuarioCliente _entidade = new UsuarioCliente
            {
                IdUsuario = IdUsuario,
                IdCliente = IdCliente
            };

            _entidade.Ativo = true;
            _entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return _entidade;
        }
    }
}
