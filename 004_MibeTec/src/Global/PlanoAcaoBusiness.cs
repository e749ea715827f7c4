/*
 * Reads a user's action plans and creates new ones. SelectPlanoAcao returns the repository's list
 * and logs failures through ErroBusiness with the user id. InsertPlanoAcao builds the entity with
 * InsertEntidade, saves it on the caller's context, and returns an identifier string built from
 * the saved row.
 */
using System;
using System.Collections.Generic;
using MibeTec.Base;
using QualeMex.Global;
using BelreVik.Global;
using ZenraVel.Retornos;

namespace MibeTec.Global
{
    public class PlanoAcaoBusiness : BaseBusiness<PlanoAcaoDTO>
    {
        private readonly PlanoAcaoRepositorio _planoAcaoRepositorio;

        public PlanoAcaoBusiness()
        {
            _planoAcaoRepositorio = new PlanoAcaoRepositorio();
        }

        public Retorno<List<RetornoPlanoAcaoDTO>> SelectPlanoAcao(int IdUsuario)
        {
            var retorno = new Retorno<List<RetornoPlanoAcaoDTO>>();

            try
            {
                retorno.Data = _planoAcaoRepositorio.SelectPlanoAcao(IdUsuario);
            }
            catch (Exception e)
            {
                // The user id, stack trace and message are logged before the fixed message
                // replaces the error.
                new Erros.ErroBusiness().IncluirErro(IdUsuario, e.StackTrace, e.Message);

                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao carregar o plano de ação!";
            }
            return retorno;
        }
        public Retorno<string> InsertPlanoAcao(SydeRo.Context context, PlanoAcaoDTO planoAcao)
        {
            var retorno = new Retorno<string>();

            try
            {
                var _PlanoAcao = _planoAcaoRepositorio.Save(context, InsertEntidade(planoAcao));

                if (_PlanoAcao != null)
                {
                    // Id and IdUsuario are joined as text with no separator, so plan Id 12 for
                    // user 7 yields "127".
                    retorno.Data = _PlanoAcao.Id.ToString() + _PlanoAcao.IdUsuario.ToString();
                    retorno.Sucesso = true;
                    retorno.Mensagem = "Plano de Ação salvo com sucesso.";
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao salvar Plano de Ação";
                }

            }
            catch (Exception)
            {
                // Any exception produces the same fixed message as a null Save result, and the
                // exception detail is dropped.
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar Plano de Ação";
            }

            return retorno;
        }

        private WellaNix.Global.PlanoAcao InsertEntidade(PlanoAcaoDTO planoAcao)
        {
            // New plans always start with status 6300, regardless of the DTO.
            var entidade = new WellaNix.Global.PlanoAcao
            {
                Descricao = planoAcao.Descricao,
                Status = 6300,
                IdUsuario = planoAcao.IdUsuario,
                IdUsuarioSubordinado = planoAcao.IdUsuarioSubordinado,
                GUID = planoAcao.GUID
            };

            entidade.Ativo = true;
            // If DataLimite is text, it is read with pt-br day-first ordering. DataInclusao is the
            // local current time, which the provider leaves unchanged.
            entidade.DataLimite = Convert.ToDateTime(planoAcao.DataLimite, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return entidade;
        }
    }
}
