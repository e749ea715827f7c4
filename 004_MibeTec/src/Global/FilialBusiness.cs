/*
 * Handles branch records the same way the channel class handles its own. It provides a filtered
 * listing, an activation change by id, an insert on a caller-supplied context, an update, and
 * loading one branch as a DTO. Each public method catches exceptions around its repository call
 * and turns them into a Retorno with Sucesso false and a fixed Portuguese message. The one
 * exception is the insert, which passes the exception's own text back. New entities are built only
 * through InsertEntidadeFilial.
 */
using System;
using MibeTec.Base;
using QualeMex.Global;
using BelreVik.Global;
using ZenraVel.Retornos;
using System.Data;
using System.Globalization;

namespace MibeTec.Global
{
    public class FilialBusiness : BaseBusiness<FilialDTO>
    {
        private readonly FilialRepositorio _filialRepositorio;

        public FilialBusiness()
        {
            _filialRepositorio = new FilialRepositorio();
        }

        /// <summary>
        /// Filters are forwarded untouched and the repository's DataSet becomes Data. On any
        /// exception Data stays unset.
        /// </summary>
        public Retorno<DataSet> SelectCadastroFilial(int IdEmpresa, bool Status, string CampoBusca)
        {
            var retorno = new Retorno<DataSet>();

            try
            {
                retorno.Data = _filialRepositorio.SelectCadastroFilial(IdEmpresa, Status, CampoBusca);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Filial!";
            }

            return retorno;
        }

        public Retorno AtivarDesativarFilial(int idFilial)
        {
            var retorno = new Retorno();

            try
            {
                // The repository receives only the id and decides the resulting state, so this
                // method cannot say whether the branch was activated or deactivated.
                _filialRepositorio.AtivarDesativarFilial(idFilial);

                retorno.Mensagem = "O Filial foi alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Filial!";
            }

            return retorno;
        }

        public Retorno<int> InsertFilialCadastro(SydeRo.Context context, FilialCadastroDTO Filial)
        {
            var retorno = new Retorno<int>();

            try
            {
                // A null result from Save is treated as a failure with a fixed message. A thrown
                // exception instead surfaces its own message.
                var _Filial = _filialRepositorio.Save(context, InsertEntidadeFilial(Filial));

                if (_Filial != null)
                {
                    retorno.Data = _Filial.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Filial";
                }

            }
            catch (Exception exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = exception.Message;
            }

            return retorno;
        }

        public Retorno AlterarFilial(FilialCadastroDTO FilialDTO)
        {
            var retorno = new Retorno();

            try
            {
                _filialRepositorio.AlterarFilial(FilialDTO);
                retorno.Mensagem = "Filial alterado com sucesso!";

            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Filial!";
            }

            return retorno;
        }

        /// <summary>
        /// Besides the fields copied for a channel, a branch also carries Sigla from the DTO. The
        /// active flag and dates are set here regardless of what the DTO holds.
        /// </summary>
        private WellaNix.Global.Filial InsertEntidadeFilial(FilialCadastroDTO Filial)
        {
            var Filialentidade = new WellaNix.Global.Filial
            {
                Nome = Filial.Nome,
                Descricao = Filial.Descricao,
                IdEmpresa = Filial.IdEmpresa,
                Codigo = Filial.Codigo,
                Sigla = Filial.Sigla
            };

            Filialentidade.Ativo = true;
            // Converting an existing DateTime with the pt-br provider leaves its value unchanged,
            // so the local current time is stored. DataAtualizacao starts null.
            Filialentidade.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            Filialentidade.DataAtualizacao = null;

            return Filialentidade;
        }

        public Retorno<FilialCadastroDTO> SelectFilial(int IdFilial)
        {
            var retorno = new Retorno<FilialCadastroDTO>();
            var _context = new SydeRo.Context();

            try
            {
                var retornoEntidade = _filialRepositorio.SelectFilial(IdFilial);

                // Properties are mapped by name without a configured map. Any failure, in loading
                // or in mapping, yields the not-found message.
                retorno.Data = AutoMapper.Mapper.DynamicMap<FilialCadastroDTO>(retornoEntidade);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Filial encontrado!";
            }

            return retorno;
        }
    }
}
