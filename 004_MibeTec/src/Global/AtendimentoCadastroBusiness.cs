/*
 * Saves the registration part of an atendimento. InsertAtendimentoCadastro builds an
 * AtendimentoCadastro from the name, document, user, company, JSON return id and the two dates of
 * an AtendimentoDTO. It saves it on the caller's context and returns the new Id. Unlike the
 * atendimento and detail inserts, it passes a thrown exception's own message back in Mensagem.
 */
using BelreVik.Global;
using MibeTec.Base;
using SydeRo;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using System;
using BelreVik.Base;

namespace MibeTec.Global
{
    public class AtendimentoCadastroBusiness : BaseBusiness<AtendimentoDTO>
    {
        private readonly AtendimentoCadastroRepositorio _atendimentoCadastroRepositorio;

        public AtendimentoCadastroBusiness()
        {
            _atendimentoCadastroRepositorio = new AtendimentoCadastroRepositorio();
        }

        public Retorno<int> InsertAtendimentoCadastro(Context context, AtendimentoDTO AtendimentoCadastro)
        {
            var retorno = new Retorno<int>();

            try
            {
                var atendimentoCadastro = _atendimentoCadastroRepositorio.Save(context, InsertEntidade(AtendimentoCadastro));

                if (atendimentoCadastro != null)
                {
                    retorno.Data = atendimentoCadastro.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Erro ao Salvar Atendimento";
                }
            }
            catch (Exception e)
            {
                // Any failure, including a date that InsertEntidade cannot convert, ends here
                // without being logged.
                retorno.Sucesso = false;
                retorno.Mensagem = e.Message;
            }

            return retorno;
        }

        private AtendimentoCadastro InsertEntidade(AtendimentoDTO AtendimentoCadastro)
        {
            // The two dates use the pt-br conversion. A day-first string parses, a null becomes
            // DateTime.MinValue, and other text throws.
            var atendimentoCadastro = new AtendimentoCadastro
            {
                Nome = AtendimentoCadastro.Nome,
                Documento = AtendimentoCadastro.Documento,
                IdUsuario = AtendimentoCadastro.IdUsuario,
                IdEmpresa = AtendimentoCadastro.IdEmpresa,
                IdJsonRetorno = AtendimentoCadastro.IdJsonRetorno,
                DataEnvio = Convert.ToDateTime(AtendimentoCadastro.DataEnvio, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                DataRealizacao = Convert.ToDateTime(AtendimentoCadastro.DataRealizacao, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };

            atendimentoCadastro.Ativo = true;
            // DataInclusao is the current local time; the culture argument leaves a DateTime value
            // unchanged.
            atendimentoCadastro.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

            return atendimentoCadastro;
        }
    }
}
