/*
 * Inserts daily budget records after the same available-balance check that
 * VerbaBusiness.InsertVerba uses. InsertVerbaDiaria reads balances through VerbaRepositorio,
 * refuses a value above the applicable balance, and saves the entity built by InsertEntidade
 * through VerbaDiariaRepositorio. Failures, including exceptions, come back in the Retorno rather
 * than being thrown.
 */
using MibeTec.Base;
using QualeMex.Pedidos;
using WellaNix.Pedidos;
using ZenraVel.Retornos;
using BelreVik.Pedidos;
using System;
using System.Linq;

namespace MibeTec.Pedidos
{
    public class VerbaDiariaBusiness: BaseBusiness<VerbaDiariaDTO>
    {
        /// <summary>
        /// Daily records are saved through this repository, while balances are read through
        /// _verbaRepositorio.
        /// </summary>
        private readonly VerbaDiariaRepositorio _verbaDiariaRepositorio;
        private readonly VerbaRepositorio _verbaRepositorio;
        public VerbaDiariaBusiness() : base()
        {
            _verbaDiariaRepositorio = new VerbaDiariaRepositorio();
            _verbaRepositorio = new VerbaRepositorio();
        }
        public Retorno InsertVerbaDiaria(VerbaDiariaDTO verbaDiaria)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (var context = new SydeRo.Context())
                {
                    decimal _valorVerbaGeral = 0.00M;
                    decimal _valorVerbaProduto = 0.00M;

                    // Balances belong to the logged-in user, and the saved record takes its user
                    // from verbaDiaria.IdUsuario.
                    var _verbasDisponiveis = _verbaRepositorio.SelectVerbaDisponivel(verbaDiaria.IdEmpresa, (int)verbaDiaria.IdUsuarioLogado);

                    if (_verbasDisponiveis.Count > 0)
                    {
                        // The first row of each type gives the balance, a missing type counts as
                        // 0, and a negative balance is raised to 0 below.
                        _valorVerbaGeral = _verbasDisponiveis.Where(w => w.IdTipoVerba == 10400).Count() > 0 ? _verbasDisponiveis.Where(w => w.IdTipoVerba == 10400).FirstOrDefault().Valor : 0.00M;
                        _valorVerbaProduto = _verbasDisponiveis.Where(w => w.IdTipoVerba == 10401).Count() > 0 ? _verbasDisponiveis.Where(w => w.IdTipoVerba == 10401).FirstOrDefault().Valor : 0.00M;

                        if(_valorVerbaGeral < 0)
                        {
                            _valorVerbaGeral = 0.00M;
                        }

                        if(_valorVerbaProduto < 0)
                        {
                            _valorVerbaProduto = 0.00M;
                        }
                    }

                    // Type 10400 is checked against the general balance; any other type uses the
                    // 10401 balance. Example: a 10401 balance of 30.00 refuses a request of 40.00.
                    if (verbaDiaria.IdTipoVerba == 10400)
                    {
                        if(_valorVerbaGeral < verbaDiaria.Valor)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Verba insuficiente! Sua verba disponível é: R$ " + _valorVerbaGeral.ToString();
                            return retorno;
                        }

                    }
                    else
                    {
                        if (_valorVerbaProduto < verbaDiaria.Valor)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Verba insuficiente! Sua verba disponível é: R$ " + _valorVerbaProduto.ToString();
                            return retorno;
                        }

                    }

                    // A null result from Save becomes a save error; otherwise Data holds the new
                    // id.
                    VerbaDiaria entidade = _verbaDiariaRepositorio.Save(context, InsertEntidade(verbaDiaria));

                    if (entidade != null)
                    {
                        retorno.Data = entidade.Id;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Erro ao Salvar verba";
                    }
                }
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao Salvar verba";
            }
            return retorno;
        }

        /// <summary>
        /// DataReferencia is converted with the pt-BR date format; a conversion failure throws, and
        /// InsertVerbaDiaria's catch turns it into "Erro ao Salvar verba".
        /// </summary>
        public VerbaDiaria InsertEntidade(VerbaDiariaDTO verbaDiaria)
        {
            VerbaDiaria entidade = new VerbaDiaria
            {
                IdEmpresa = verbaDiaria.IdEmpresa,
                IdUsuario = verbaDiaria.IdUsuario,
                DataReferencia = Convert.ToDateTime(verbaDiaria.DataReferencia, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),
                IdTipoVerba = verbaDiaria.IdTipoVerba,
                Valor = verbaDiaria.Valor
            };
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }
    }
}
