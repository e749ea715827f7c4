/*
 * Reads budget ("verba") records for a user, inserts a new budget after checking the available
 * balance, and updates budgets and daily budgets. Each method wraps its repository work in
 * try/catch and reports the outcome in a Retorno instead of throwing. InsertVerba and
 * AtualizaVerbaDiaria compare the requested value with balances from
 * VerbaRepositorio.SelectVerbaDisponivel before writing anything. The two update methods also
 * record a caught exception through ErroBusiness, while the read and insert methods keep only a
 * generic message.
 */
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Pedidos;
using WellaNix.Pedidos;
using ZenraVel.Retornos;
using BelreVik.Pedidos;
using System;
using System.Linq;

namespace MibeTec.Pedidos
{
    public class VerbaBusiness: BaseBusiness<VerbaDTO>
    {
        /// <summary>
        /// Created once in the constructor and used by every method of the instance.
        /// </summary>
        private readonly VerbaRepositorio _verbaRepositorio;
        public VerbaBusiness() : base()
        {
            _verbaRepositorio = new VerbaRepositorio();
        }
        /// <summary>
        /// On success only Data is set; any exception becomes Sucesso false with a generic message,
        /// and the exception itself is not kept.
        /// </summary>
        public Retorno<RetornoVerbaAppDTO> SelectVerba(int IdUsuario, int IdEmpresa)
        {
            Retorno<RetornoVerbaAppDTO> retorno = new Retorno<RetornoVerbaAppDTO>();
            try
            {
                retorno.Data = _verbaRepositorio.SelectVerba(IdUsuario, IdEmpresa);
                return retorno;
            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = $"Ocorreu um erro ao retornar a lista de verbas!";
                return retorno;
            }
        }
        /// <summary>
        /// A failure here returns the same message as the list query.
        /// </summary>
        public Retorno<VerbaDTO> SelectVerbaPorId(int Id)
        {
            Retorno<VerbaDTO> retorno = new Retorno<VerbaDTO>();
            try
            {
                retorno.Data = _verbaRepositorio.SelectVerbaPorId(Id);
                return retorno;

            }
            catch (Exception ex)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = $"Ocorreu um erro ao retornar a lista de verbas!";
                return retorno;
            }
        }
        /// <summary>
        /// Saves a budget only when the requested Valor does not exceed the matching available
        /// balance. Example: a type 10400 balance of 150.00 and a type 10400 request of 200.00 fail
        /// with the insufficient-budget message showing 150.00, and nothing is saved.
        /// </summary>
        public Retorno InsertVerba(VerbaDTO Verba)
        {
            Retorno retorno = new Retorno();

            try
            {
                using (var context = new SydeRo.Context())
                {
                    decimal _valorVerbaGeral = 0.00M;
                    decimal _valorVerbaProduto = 0.00M;

                    // Balances are read for the logged-in user, while the saved record takes the
                    // user from Verba.IdUsuario.
                    var _verbasDisponiveis = _verbaRepositorio.SelectVerbaDisponivel(Verba.IdEmpresa, (int)Verba.IdUsuarioLogado);

                    if (_verbasDisponiveis.Count > 0)
                    {
                        // The first row of type 10400 gives the general balance and the first of
                        // type 10401 the product balance; a type with no row counts as 0.
                        _valorVerbaGeral = _verbasDisponiveis.Where(w => w.IdTipoVerba == 10400).Count() > 0 ? _verbasDisponiveis.Where(w => w.IdTipoVerba == 10400).FirstOrDefault().Valor : 0.00M;
                        _valorVerbaProduto = _verbasDisponiveis.Where(w => w.IdTipoVerba == 10401).Count() > 0 ? _verbasDisponiveis.Where(w => w.IdTipoVerba == 10401).FirstOrDefault().Valor : 0.00M;

                        // A negative balance is treated as 0, so any positive request against it
                        // fails.
                        if(_valorVerbaGeral < 0)
                        {
                            _valorVerbaGeral = 0.00M;
                        }

                        if(_valorVerbaProduto < 0)
                        {
                            _valorVerbaProduto = 0.00M;
                        }
                    }

                    // Every type other than 10400 is checked against the type 10401 balance.
                    if (Verba.IdTipoVerba == 10400)
                    {
                        if(_valorVerbaGeral < Verba.Valor)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Verba insuficiente! Sua verba disponível é: R$ " + _valorVerbaGeral.ToString();
                            return retorno;
                        }

                    }
                    else 
                    {
                        if (_valorVerbaProduto < Verba.Valor)
                        {
                            retorno.Sucesso = false;
                            retorno.Mensagem = "Verba insuficiente! Sua verba disponível é: R$ " + _valorVerbaProduto.ToString();
                            return retorno;
                        }

                    }

                    // A null result from Save is reported as a save error; otherwise Data carries
                    // the new record's id.
                    WellaNix.Pedidos.Verba entidade = _verbaRepositorio.Save(context, InsertEntidade(Verba));
                    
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
        /// Builds an active entity from the DTO, stamped with the current local time;
        /// Convert.ToDateTime on a DateTime keeps the same value.
        /// </summary>
        public Verba InsertEntidade(VerbaDTO Verba)
        {
            WellaNix.Pedidos.Verba entidade = new WellaNix.Pedidos.Verba
            {
                IdEmpresa = Verba.IdEmpresa,
                IdUsuario = Verba.IdUsuario,
                Mes = Verba.Mes,
                Ano = Verba.Ano,
                IdTipoVerba = Verba.IdTipoVerba,
                Valor = Verba.Valor
            };
            entidade.Ativo = true;
            entidade.DataInclusao = Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);
            return entidade;
        }

        /// <summary>
        /// Writes the update without any balance check; on failure the exception's stack trace and
        /// message go to ErroBusiness.
        /// </summary>
        public Retorno AtualizaVerba(UpdateVerbaDiariaDTO verba)
        {
            Retorno retorno = new Retorno();
            try
            {
                _verbaRepositorio.AtualizaVerba(verba);
                retorno.Sucesso = true;
                retorno.Mensagem = $"A verba foi alterada com sucesso!";
                return retorno;

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = $"Ocorreu um erro ao alterar a verba!";
                return retorno;
            }
        }

        /// <summary>
        /// Loads the daily record by IdVerbaDiaria and checks the requested Verba against the
        /// available balance of the requested type for that record's company and user. If the
        /// record or a balance of that type is not found, the exception raised is caught and
        /// reported as the generic error.
        /// </summary>
        public Retorno AtualizaVerbaDiaria(UpdateVerbaDiariaDTO verbaDiaria)
        {
            Retorno Retorno = new Retorno();
            try
            {
                using (var context = new SydeRo.Context())
                {
                    var _verbaDiaria = context.VerbaDiaria.FirstOrDefault(f => f.Id == verbaDiaria.IdVerbaDiaria);

                    decimal _valorVerbaProduto = _verbaRepositorio.SelectVerbaDisponivel(_verbaDiaria.IdEmpresa, _verbaDiaria.IdUsuario).Where(w => w.IdTipoVerba == verbaDiaria.IdTipoVerba).FirstOrDefault().Valor;

                    // This balance is not raised to 0 when negative. Example: a balance of 50.00
                    // and a request of 80.00 are refused, and the daily record is left unchanged.
                    if (_valorVerbaProduto < verbaDiaria.Verba)
                    {
                        Retorno.Sucesso = false;
                        Retorno.Mensagem = "Verba insuficiente! Sua verba disponível é: R$ " + _valorVerbaProduto.ToString();
                    }
                    else
                    {
                        _verbaRepositorio.AtualizaVerbaDiaria(verbaDiaria);
                        Retorno.Sucesso = true;
                        Retorno.Mensagem = $"A verba diária foi alterada com sucesso!";
                    }
                }

                return Retorno;

            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(null, ex.StackTrace, ex.Message);
                Retorno.Sucesso = false;
                Retorno.Mensagem = $"Ocorreu um erro ao alterar a verba diária!";
                return Retorno;
            }
        }
    }
}
