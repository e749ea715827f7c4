/*
 * Wraps the regional-directorate repository in a business layer that turns repository calls into
 * Retorno results instead of letting exceptions escape. The two status-change methods pass
 * straight through to the repository and set a fixed message. The insert method first builds a new
 * entity from the DTO with InsertEntidadeDiretoriaRegional, then saves it through the caller's
 * context and returns the saved record's Id.
 */
using System;
using System.Globalization;

namespace MibeTec.Global
{
    public class DiretoriaRegionalBusiness : Base.BaseBusiness<QualeMex.Global.DiretoriaRegionalDTO>
    {
        /// <summary>
        /// Created once in the constructor and shared by every method, so each business object
        /// holds its own repository instance.
        /// </summary>
        private readonly BelreVik.Global.DiretoriaRegionalRepositorio _diretoriaRegionalRepositorio;

        public DiretoriaRegionalBusiness()
        {
            _diretoriaRegionalRepositorio = new BelreVik.Global.DiretoriaRegionalRepositorio();
        }

        public ZenraVel.Retornos.Retorno DesativarDiretoriaRegionalAtivas(SydeRo.Context contexto, int IdDiretoria, int IdRegional)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();

            try
            {
                // Any exception from the repository is swallowed and reported only as Sucesso
                // false with a generic message; on success Sucesso keeps whatever value a new
                // Retorno starts with.
                _diretoriaRegionalRepositorio.DesativarDiretoriaRegionalAtivas(contexto, IdDiretoria, IdRegional);
                retorno.Mensagem = "O Diretoria foi alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Diretoria!";
            }
            return retorno;
        }

        public ZenraVel.Retornos.Retorno AtivarDesativarDiretoriaRegional(int idDiretoriaRegional)
        {
            ZenraVel.Retornos.Retorno retorno = new ZenraVel.Retornos.Retorno();

            try
            {
                _diretoriaRegionalRepositorio.AtivarDesativarDiretoriaRegional(idDiretoriaRegional);
                retorno.Mensagem = "O Diretoria foi alterado com sucesso";
            }
            catch (Exception)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao alterar o Diretoria!";
            }
            return retorno;
        }

        public ZenraVel.Retornos.Retorno<int> InsertDiretoriaRegionalCadastro(SydeRo.Context context, QualeMex.Global.DiretoriaRegionalDTO DiretoriaRegional)
        {
            ZenraVel.Retornos.Retorno<int> retorno = new ZenraVel.Retornos.Retorno<int>();

            try
            {
                // Save receives the caller's context, so the insert joins whatever transaction the
                // caller has open; a null result counts as failure, and an exception's own message
                // is passed back to the caller.
                var DiretoriaRegionalfind = _diretoriaRegionalRepositorio.Save(context, InsertEntidadeDiretoriaRegional(DiretoriaRegional));

                if (DiretoriaRegionalfind != null)
                {
                    retorno.Data = DiretoriaRegionalfind.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Diretoria";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }
            return retorno;
        }
        private WellaNix.Global.DiretoriaRegional InsertEntidadeDiretoriaRegional(QualeMex.Global.DiretoriaRegionalDTO DiretoriaRegional)
        {
            var retorno = new WellaNix.Global.DiretoriaRegional()
            {
                IdDiretoria = DiretoriaRegional.IdDiretoria,
                IdRegional = DiretoriaRegional.IdRegional
            };
            // New links always start active with no update date, and DataInclusao takes the
            // current local time.
            retorno.Ativo = true;
            retorno.DataInclusao = Convert.ToDateTime(DateTime.Now,
                            CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            retorno.DataAtualizacao = null;
            return retorno;
        }
    }
}
