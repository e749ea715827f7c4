/*
 * Records a student's plan purchase: InsertUpdateAlunoPlanoSports looks up the purchased product
 * in the caller's context, sets the plan start to the payment reference date and, for durations
 * other than one month, computes the end date. InsertEntidade then builds an active entity, and
 * the repository saves it. The caller owns the context and any transaction around it, and the new
 * row id comes back in Retorno.Data.
 */
using AutoMapper;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Sports;
using WellaNix.Sports;
using ZenraVel.Retornos;
using BelreVik.Global;
using BelreVik.Sports;
using System;
using System.Globalization;
using System.Linq;

namespace MibeTec.Sports
{
    public class AlunoPlanoSportsBusiness : BaseBusiness<AlunoPlanoSportsDTO>
    {
        /// <summary>
        /// Created in the constructor; every save goes through it with the context the caller
        /// passes in.
        /// </summary>
        private readonly AlunoPlanoSportsRepositorio _alunoPlanoSportsRepositorio;

        public AlunoPlanoSportsBusiness()
        {
            _alunoPlanoSportsRepositorio = new AlunoPlanoSportsRepositorio();
        }
        public Retorno InsertUpdateAlunoPlanoSports(SydeRo.Context contexto, AlunoPlanoSportsDTO AlunoPlanoSports)
        {
            var estru = new Retorno();

            try
            {
                var produto = contexto.ProdutoSports.FirstOrDefault(i => i.Id == AlunoPlanoSports.IdProdutoSports);

                AlunoPlanoSports.DataInicio = AlunoPlanoSports.DataReferenciaPagamento;

                // A product with MesesDuracaoPlano of 1 leaves DataTermino as the DTO carried it.
                // Otherwise AddMonths counts from the payment reference date, so 30 Nov plus 3
                // months gives the last day of February. If no product matches, reading
                // MesesDuracaoPlano throws and the catch returns a failure.
                if (produto.MesesDuracaoPlano != 1)
                    AlunoPlanoSports.DataTermino = AlunoPlanoSports.DataReferenciaPagamento.AddMonths(produto.MesesDuracaoPlano);

                var entidade = InsertEntidade(AlunoPlanoSports);

                var retorno = _alunoPlanoSportsRepositorio.Save(contexto, entidade);

                estru.Data = retorno.Id;
                estru.Sucesso = true;
                estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtRegistroCadastrado");
            }
            catch (Exception)
            {
                // The exception is not logged here, and the message lookup uses 0 for both user
                // and company.
                estru.Sucesso = false;
                estru.Mensagem = new DicionarioRepositorio().RetornarTermoTraduzido(0, 0, "txtOcorreuErro");
            }

            return estru;
        }

        private AlunoPlanoSports InsertEntidade(AlunoPlanoSportsDTO alunoPlanoSports)
        {
            // DataTermino becomes null when its text form is empty; otherwise it is converted with
            // pt-BR date formatting. New plans always start active with no deactivation date.
            var entidade = new AlunoPlanoSports()
            {
                IdAluno = alunoPlanoSports.IdAluno,
                IdProdutoSports = alunoPlanoSports.IdProdutoSports,
                IdVendaSports = alunoPlanoSports.IdVendaSports,
                DataReferenciaPagamento = alunoPlanoSports.DataReferenciaPagamento,
                DataInicio = alunoPlanoSports.DataInicio,
                DataTermino = (string.IsNullOrEmpty(alunoPlanoSports.DataTermino.ToString()) ? (DateTime?)null : Convert.ToDateTime(alunoPlanoSports.DataTermino, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat)),
                DataDesativado = null,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
            };

            return entidade;
        }
    }
}
