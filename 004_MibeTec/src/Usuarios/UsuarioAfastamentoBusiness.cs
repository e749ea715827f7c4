/*
 * Wraps UsuarioAfastamentoRepositorio calls for UsuarioAfastamento records and returns their
 * results in a Retorno. Each public method catches any exception and turns it into Sucesso false
 * with a fixed message or with the exception's own message. The insert path first checks for an
 * existing row with the same user and type through a Context of its own, then builds an active
 * entity and saves it on the caller's context. Only the toggle method logs its errors through
 * ErroBusiness.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using SydeRo;
using QualeMex.Global;
using QualeMex.Usuarios;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Usuarios;

namespace MibeTec.Usuarios
{
    public class UsuarioAfastamentoBusiness : BaseBusiness<UsuarioAfastamentoDTO>
    {
        /// <summary>
        /// Created once per business instance and used by every method that reaches the repository.
        /// </summary>
        private readonly UsuarioAfastamentoRepositorio _usuarioAfastamentoRepositorio;

        public UsuarioAfastamentoBusiness()
        {
            _usuarioAfastamentoRepositorio = new UsuarioAfastamentoRepositorio();
        }

        /// <summary>
        /// Toggles the active state of one record by id through the repository. On an exception,
        /// the record id is logged together with the stack trace and the message.
        /// </summary>
        public Retorno AtivarDesativarUsuarioAfastamento(int idUsuarioAfastamento)
        {

            Retorno retorno = new Retorno();

            try
            {
                _usuarioAfastamentoRepositorio.AtivarDesativarUsuarioAfastamento(idUsuarioAfastamento);
                retorno.Mensagem = "O Afastamento foi alterado com sucesso";
            }
            catch (Exception exception)
            {

                new ErroBusiness().IncluirErro(idUsuarioAfastamento, exception.StackTrace, exception.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Afastamento!";
            }
            return retorno;
        }

        /// <summary>
        /// Passes the filters unchanged to the repository and returns its DataSet; on failure, Data
        /// is not set.
        /// </summary>
        public Retorno<DataSet> SelectCadastroUsuarioAfastamento(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] Ativo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _usuarioAfastamentoRepositorio.SelectCadastroUsuarioAfastamento(IdEmpresa, IdUsuarioLogado, IdUsuario, Ativo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Afastamento!";
            }

            return retorno;
        }

        /// <summary>
        /// Takes the same filters as the query above but runs the repository's export query.
        /// </summary>
        public Retorno<DataSet> SelectCadastroUsuarioAfastamentoExportacao(int IdEmpresa, int IdUsuarioLogado, int[] IdUsuario, int[] Ativo, DateTime DataInicio, DateTime DataTermino)
        {
            Retorno<DataSet> retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _usuarioAfastamentoRepositorio.SelectCadastroUsuarioAfastamentoExportacao(IdEmpresa, IdUsuarioLogado, IdUsuario, Ativo, DataInicio, DataTermino);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Afastamento!";
            }

            return retorno;
        }

        /// <summary>
        /// The duplicate check runs before the row is saved, so a duplicate is not written. The
        /// check reports failure with a warning message and leaves Data at its default.
        /// </summary>
        public Retorno<int> InsertUsuarioAfastamentoCadastro(Context context, UsuarioAfastamentoDTO UsuarioAfastamento)
        {
            Retorno<int> _retorno = new Retorno<int>();

            try
            {
                if (ValidaDuplicidade(UsuarioAfastamento.IdUsuario, UsuarioAfastamento.IdTipoAfastamento))
                {
                    _retorno.Sucesso = false;
                    _retorno.Mensagem = "O Afastamento digitado já existe e não poderá ser cadastrada novamente!";
                    return _retorno;
                }

                // Saved on the caller's context, so the row joins any transaction that context has
                // open.
                var entidade = _usuarioAfastamentoRepositorio.Save(context, InsertEntidadeUsuarioAfastamento(UsuarioAfastamento));

                // A null from Save is reported as a failure; otherwise Data holds the new row id.
                if (entidade != null)
                {
                    _retorno.Data = entidade.Id;
                }
                else
                {
                    _retorno.Sucesso = false;
                    _retorno.Mensagem = "Erro ao salvar Afastamento";
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one raised by the duplicate check, is reported with its
                // own message.
                _retorno.Sucesso = false;
                _retorno.Mensagem = ex.Message;
            }

            return _retorno;
        }

        /// <summary>
        /// Passes the DTO to the repository for the update; the success message is set only when no
        /// exception occurs.
        /// </summary>
        public Retorno AlterarUsuarioAfastamento(UsuarioAfastamentoDTO UsuarioAfastamentoDTO)
        {
            Retorno retorno = new Retorno();

            try
            {
                _usuarioAfastamentoRepositorio.AlterarUsuarioAfastamento(UsuarioAfastamentoDTO);
                retorno.Mensagem = "Afastamento alterado com sucesso!";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Afastamento!";
            }

            return retorno;
        }

        /// <summary>
        /// Maps the DTO to a new active entity stamped with the current local time.
        /// IdTipoAfastamento is stored as null, and the type is carried in
        /// IdTipoUsuarioAfastamento.
        /// </summary>
        private UsuarioAfastamento InsertEntidadeUsuarioAfastamento(UsuarioAfastamentoDTO UsuarioAfastamento)
        {

            CultureInfo culture = CultureInfo.GetCultureInfo("pt-br");

            UsuarioAfastamento UsuarioAfastamentoEnt = new UsuarioAfastamento
            {
                IdUsuario = UsuarioAfastamento.IdUsuario,
                IdTipoAfastamento = null,
                DataInicio = UsuarioAfastamento.DataInicio,
                DataFim = UsuarioAfastamento.DataFim,
                HoraAfastamento = UsuarioAfastamento.HoraAfastamento,
                Observacao = UsuarioAfastamento.Observacao,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, culture.DateTimeFormat),
                IdTipoUsuarioAfastamento = UsuarioAfastamento.IdTipoUsuarioAfastamento
            };

            return UsuarioAfastamentoEnt;
        }

        /// <summary>
        /// Returns true when any row has the same IdUsuario and IdTipoAfastamento. It queries
        /// through a separate Context, not the caller's, and disposes it before returning.
        /// </summary>
        private bool ValidaDuplicidade(int IdUsuario, int IdTipoAfastamento)
        {
            bool verificaValidacao = false;

            using (Context _context = new Context())
            {
                var objetoEntidade = _context.UsuarioAfastamentos.Where(a => a.IdUsuario == IdUsuario
                                    && a.IdTipoAfastamento == IdTipoAfastamento).FirstOrDefault();

                if (objetoEntidade != null)
                {
                    verificaValidacao = true;
                }
            }

            return verificaValidacao;
        }

        /// <summary>
        /// Loads the record through the repository and maps it to a DTO with AutoMapper's
        /// DynamicMap; any exception is reported as "not found".
        /// </summary>
        public Retorno<UsuarioAfastamentoDTO> SelectUsuarioAfastamento(int IdUsuarioAfastamento)
        {
            Retorno<UsuarioAfastamentoDTO> retorno = new Retorno<UsuarioAfastamentoDTO>();

            using (Context context = new Context())
            {
                try
                {
                    var UsuarioAfastamentoEntidade = _usuarioAfastamentoRepositorio.SelectUsuarioAfastamento(IdUsuarioAfastamento);

                    retorno.Data = Mapper.DynamicMap<UsuarioAfastamentoDTO>(UsuarioAfastamentoEntidade);
                }
                catch (Exception ex)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Nenhum Afastamento encontrado!";
                }
            }
            return retorno;
        }


        /// <summary>
        /// Lists the TipoUsuarioAfastamento rows for IdEmpresa, mapped to DTOs; on an exception,
        /// Data is not set.
        /// </summary>
        public Retorno<List<TipoUsuarioAfastamentoDTO>> SelectTipoUsuarioAfastamentoPorEmpresa(int IdEmpresa)
        {
            Retorno<List<TipoUsuarioAfastamentoDTO>> _retorno = new Retorno<List<TipoUsuarioAfastamentoDTO>>();

            try
            {

                var ListaEntidade = _usuarioAfastamentoRepositorio.SelectTipoUsuarioAfastamentoPorEmpresa(IdEmpresa);

                _retorno.Data = Mapper.DynamicMap<List<TipoUsuarioAfastamentoDTO>>(ListaEntidade);
            }
            catch (Exception ex)
            {
                _retorno.Sucesso = false;
                _retorno.Mensagem = "Erro ao retornar Tipo Usuario Afastamento!";
            }

            return _retorno;

        }
    }
}
