/*
 * Regional business layer: listing, toggling, inserting, updating and reading one regional. Each
 * method wraps a repository call and turns an exception into Sucesso false. Inserts build an
 * active entity through InsertEntidadeRegional and save it on the caller's Context, which
 * ProcessoCargaRegional supplies from its load transaction. The directorate a regional belongs to
 * is not a field written here. It lives in a separate DiretoriaRegional link, and SelectRegional
 * reads it back from there.
 */
using AutoMapper;
using MibeTec.Base;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel;
using ZenraVel.Retornos;
using BelreVik.Global;
using System;
using SydeRo;
using System.Data;

namespace MibeTec.Global
{
    public class RegionalBusiness : BaseBusiness<RegionalDTO>
    {
        private readonly RegionalRepositorio _regionalRepositorio;

        public RegionalBusiness()
        {
            _regionalRepositorio = new RegionalRepositorio();
        }

        /// <summary>
        /// Company, status and search text go to the repository unchanged, and the DataSet it
        /// returns is passed back as is.
        /// </summary>
        public Retorno<DataSet> SelectCadastroRegional(int IdEmpresa, bool Status, string CampoBusca)
        {

            Retorno<DataSet> retorno = new Retorno<DataSet>();
            try
            {
                retorno.Data = _regionalRepositorio.SelectCadastroRegional(IdEmpresa, Status, CampoBusca);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "erro ao retornar Regional!";
            }
            return retorno;
        }

        /// <summary>
        /// Only the id is sent. The repository decides the new state, and both directions report
        /// the same message.
        /// </summary>
        public Retorno AtivarDesativarRegional(int idRegional)
        {
            Retorno retorno = new Retorno();
            try
            {
                _regionalRepositorio.AtivarDesativarRegional(idRegional);
                retorno.Mensagem = "O Regional foi alterado com sucesso";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Regional!";
            }
            return retorno;
        }

        /// <summary>
        /// On success Data holds the new regional's Id. A null from Save gives a fixed message,
        /// while an exception's own text becomes the message, which ProcessoCargaRegional forwards
        /// unchanged.
        /// </summary>
        public Retorno<int> InsertRegionalCadastro(Context context, RegionalCadastroDTO Regional)
        {
            Retorno<int> retorno = new Retorno<int>();
            try
            {
                var RegionalSalvo = _regionalRepositorio.Save(context, InsertEntidadeRegional(Regional));

                if (RegionalSalvo != null)
                {
                    retorno.Data = RegionalSalvo.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Regional";
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }
            return retorno;
        }

        /// <summary>
        /// The update takes the caller's Context, unlike AlterarDiretoria, so it runs on whatever
        /// transaction the caller opened there.
        /// </summary>
        public Retorno AlterarRegional(Context contexto, RegionalCadastroDTO RegionalDTO)
        {
            Retorno retorno = new Retorno();
            try
            {
                _regionalRepositorio.AlterarRegional(contexto, RegionalDTO);
                retorno.Mensagem = "Regional alterado com sucesso!";
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar Regional!";
            }
            return retorno;
        }

        /// <summary>
        /// Nome, Descricao, IdEmpresa, Codigo and IdCanal are copied. IdDiretoria from the DTO is
        /// not, because the tie to a directorate is stored as a DiretoriaRegional link. New rows
        /// start active with the local time and a null DataAtualizacao.
        /// </summary>
        private WellaNix.Global.Regional InsertEntidadeRegional(RegionalCadastroDTO Regional)
        {
            var Regionais = new WellaNix.Global.Regional
            {
                Nome = Regional.Nome,
                Descricao = Regional.Descricao,
                IdEmpresa = Regional.IdEmpresa,
                Codigo = Regional.Codigo,
                IdCanal = Regional.IdCanal
            };

            Regionais.Ativo = true;
            Regionais.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            Regionais.DataAtualizacao = null;
            return Regionais;
        }



        /// <summary>
        /// Builds the DTO from two reads. AutoMapper maps the regional entity, then IdDiretoria is
        /// filled from the link lookup. An exception in either read gives the "not found" message.
        /// </summary>
        public Retorno<RegionalCadastroDTO> SelectRegional(int IdRegional)
        {
            Retorno<RegionalCadastroDTO> retorno = new Retorno<RegionalCadastroDTO>();
            Context context = new Context();
            try
            {
                var Regional = _regionalRepositorio.SelectRegional(IdRegional);

                retorno.Data = Mapper.DynamicMap<RegionalCadastroDTO>(Regional);

                retorno.Data.IdDiretoria = _regionalRepositorio.SelectDiretoriaRegional(IdRegional);

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Nenhum Regional encontrado!";
            }
            return retorno;
        }
    }
}
