/*
 * Wraps each scoring and ranking call on a repository in a Retorno result, so callers get a
 * success flag and a message instead of an exception. The insert methods pass their identifiers
 * straight to the repository and, on failure, copy the exception's own message into the result.
 * Most read methods report a fixed Portuguese message instead, but SelectNivelAtual keeps the
 * exception message. SelectRanking and SelectDetalheRanking each build one DTO from two lookups,
 * and the detail path also sums points across rows. Every method uses the single repository
 * instance held by the class, and none depends on an earlier call.
 */
using ZenraVel.Retornos;
using System;
using MibeTec.Base;
using BelreVik.Game;
using QualeMex.Game;
using QualeMex.Global;
using System.Collections.Generic;
using System.Linq;

namespace MibeTec.Game
{
    public class PontuacaoBusiness : BaseBusiness<QualeMex.Base.BaseDTO>
    {
        /// <summary>
        /// Created with the business object and reused by every method, so all calls made through
        /// one instance reach the same repository object.
        /// </summary>
        readonly PontuacaoRepositorio _pontuacaoRepositorio = new PontuacaoRepositorio();

        /// <summary>
        /// When the repository call succeeds, the fresh Retorno is returned untouched. Any
        /// exception is caught and turned into Sucesso false with the exception's message, so
        /// callers must inspect the result rather than expect a throw.
        /// </summary>
        public Retorno InsertPontuacaoAvaliacao(int idUsuario, int idAvaliacao, int IdEmpresa, int IdCliente)
        {
            Retorno retorno = new Retorno();

            try
            {
                _pontuacaoRepositorio.InsertPontuacaoAvaliacao(idUsuario, idAvaliacao, IdEmpresa, IdCliente);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        public Retorno<RankingUsuarioDTO> SelectRanking(int IdEmpresa, int IdUsuario, int IdTipoRanking, string caminhoImagem)
        {
            Retorno<RankingUsuarioDTO> retorno = new Retorno<RankingUsuarioDTO>();

            try
            {
                // The ranking and its tab list come from two separate repository queries keyed by
                // the same company. If either one throws, the catch discards the details and
                // reports only the fixed message.
                RankingUsuarioDTO rankingDto = _pontuacaoRepositorio.SelectRanking(IdEmpresa, IdUsuario, IdTipoRanking, caminhoImagem);
                List<ValorDTO> listaTab = _pontuacaoRepositorio.SelectTabRanking(IdEmpresa);

                // ListaTab is set on the object the repository returned, so a null ranking fails
                // here and ends in the same catch with the same message.
                rankingDto.ListaTab = listaTab;

                retorno.Data = rankingDto;
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as ranking";
            }

            return retorno;
        }

        public Retorno<PerfilRankingDTO> SelectPerfilRanking(int IdEmpresa, int IdUsuario, string caminhoImagem)
        {
            Retorno<PerfilRankingDTO> retorno = new Retorno<PerfilRankingDTO>();

            try
            {
                // The repository result becomes Data exactly as returned, including a null.
                retorno.Data = _pontuacaoRepositorio.SelectPerfilRanking(IdEmpresa, IdUsuario, caminhoImagem);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as perfil ranking";
            }

            return retorno;
        }

        public Retorno<RankingDetalheUsuarioDTO> SelectDetalheRanking(int IdEmpresa, int IdUsuario, int IdTipoDetalheRanking)
        {
            Retorno<RankingDetalheUsuarioDTO> retorno = new Retorno<RankingDetalheUsuarioDTO>();

            try
            {
                // The detail rows are loaded first, then the values of domain 7300 for this user
                // through ValorBusiness. Both are fetched before the emptiness check, so the
                // second lookup runs even when Data ends up null.
                List<RankingDetalheDTO> listaRetorno = _pontuacaoRepositorio.SelectDetalheRanking(IdEmpresa, IdUsuario, IdTipoDetalheRanking);

                List<ValorDTO> tab = new Global.ValorBusiness().SelectValorDominio(IdUsuario, 7300).Data;

                retorno.Data = new RankingDetalheUsuarioDTO();
                retorno.Data.ListaTab = tab;

                retorno.Data.ListaDetalhe = listaRetorno;

                // Header fields are derived from the rows: NomeNivel, IdTipoNivel and
                // IdTipoDetalheRanking from the first row, and Pontos as the sum over all rows.
                // For rows worth 10, 20 and 5 points, Pontos is 35, and the level is whatever the
                // first row carries.
                if (listaRetorno.Count > 0)
                {
                    retorno.Data.NomeNivel = listaRetorno.FirstOrDefault().NomeNivel;
                    retorno.Data.IdUsuario = IdUsuario;
                    retorno.Data.Pontos = listaRetorno.Sum(s => s.Pontos);
                    retorno.Data.IdTipoNivel = listaRetorno.FirstOrDefault().IdTipoNivel;
                    retorno.Data.IdTipoDetalheRanking = listaRetorno.FirstOrDefault().IdTipoDetalheRanking;
                }
                else
                {
                    // With no detail rows, Data is reset to null and the tab list already attached
                    // is dropped. Sucesso is left as the new Retorno set it, so an empty result is
                    // not marked as a failure.
                    retorno.Data = null;
                }
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar as ranking";
            }

            return retorno;
        }

        public Retorno<List<NivelGameDTO>> SelectNivelGame(int IdEmpresa, int IdUsuario)
        {
            Retorno<List<NivelGameDTO>> retorno = new Retorno<List<NivelGameDTO>>();

            try
            {
                // Only IdEmpresa reaches the repository, so the returned list is the same for
                // every user of a company.
                retorno.Data = _pontuacaoRepositorio.SelectNivelGame(IdEmpresa);
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar os níveis";
            }

            return retorno;
        }

        /// <summary>
        /// Uses the same error handling as InsertPontuacaoAvaliacao. The battery, check-in,
        /// check-out, gift and uniform methods below follow the same pattern and differ only in
        /// which repository insert receives the same three identifiers.
        /// </summary>
        public Retorno InsertPontuacaoSincronismo(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            Retorno retorno = new Retorno();

            try
            {
                _pontuacaoRepositorio.InsertPontuacaoSincronismo(IdUsuario, IdEmpresa, IdTipoIndicadorGamefication);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        public Retorno InsertPontuacaoNivelBateria(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            Retorno retorno = new Retorno();

            try
            {
                _pontuacaoRepositorio.InsertPontuacaoNivelBateria(IdUsuario, IdEmpresa, IdTipoIndicadorGamefication);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        public Retorno InsertPontuacaoCheckInHorario(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            Retorno retorno = new Retorno();

            try
            {
                _pontuacaoRepositorio.InsertPontuacaoCheckInHorario(IdUsuario, IdEmpresa, IdTipoIndicadorGamefication);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        public Retorno InsertPontuacaoCheckOutHorario(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            Retorno retorno = new Retorno();

            try
            {
                _pontuacaoRepositorio.InsertPontuacaoCheckOutHorario(IdUsuario, IdEmpresa, IdTipoIndicadorGamefication);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        public Retorno InsertPontuacaoBrindeEntregue(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            Retorno retorno = new Retorno();

            try
            {
                _pontuacaoRepositorio.InsertPontuacaoBrindeEntregue(IdUsuario, IdEmpresa, IdTipoIndicadorGamefication);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }

        public Retorno InsertPontuacaoUniformizada(int IdUsuario, int IdEmpresa, int IdTipoIndicadorGamefication)
        {
            Retorno retorno = new Retorno();

            try
            {
                _pontuacaoRepositorio.InsertPontuacaoUniformizada(IdUsuario, IdEmpresa, IdTipoIndicadorGamefication);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }


        public Retorno<int> SelectNivelAtual(int IdEmpresa, int IdUsuario)
        {
            Retorno<int> retorno = new Retorno<int>();

            try
            {
                // Unlike the other reads, a failure here keeps the exception's own message. Data
                // stays as the new Retorno set it, so callers must check Sucesso before using the
                // level.
                retorno.Data = _pontuacaoRepositorio.SelectNivelAtual(IdEmpresa, IdUsuario);
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = ex.Message;
            }

            return retorno;
        }
    }
}
