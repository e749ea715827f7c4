/*
 * Stores user location readings as LocalizacaoUsuarioNovo entities built by InsertEntidade.
 * InsertLocalizacaoUsuario always saves, using the repository's Save overload without a Context.
 * InsertAvaliacaoLocalizacaoUsuario saves for company 47 at any time, and for other companies only
 * between 05:00 and 21:00 server time; it uses the caller's Context and returns 0 in Data when it
 * skips the save. Both methods report failures in a Retorno without logging.
 */
using System;
using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Base;
using QualeMex.Global;
using WellaNix.Global;
using ZenraVel.Retornos;
using BelreVik.Base;
using BelreVik.Global;
using SydeRo;
using System.Globalization;

namespace MibeTec.Global
{
    public class LocalizacaoUsuarioBusiness : BaseBusiness<BaseDTO>
    {
        private readonly LocalizacaoUsuarioRepositorio _localizacaoUsuarioRepositorio;
        public LocalizacaoUsuarioBusiness()
        {
            _localizacaoUsuarioRepositorio = new LocalizacaoUsuarioRepositorio();
        }
        
        public Retorno<int> InsertLocalizacaoUsuario(RetornoLocalizacaoUsuarioDTO LocalizacaoUsuario)
        {
            var retorno = new Retorno<int>();
            try
            {
                // A null save result and an exception give the same message, so callers cannot
                // tell them apart.
                var localizacaoUsuarioSalvo = _localizacaoUsuarioRepositorio.Save(InsertEntidade(LocalizacaoUsuario));
                if (localizacaoUsuarioSalvo != null)
                {
                    retorno.Data = localizacaoUsuarioSalvo.Id;
                }
                else
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "Ocorreu um erro ao salvar a localização atual";
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a localização atual";
            }

            return retorno;
        }

        public Retorno<int> InsertAvaliacaoLocalizacaoUsuario(Context context,RetornoLocalizacaoUsuarioDTO LocalizacaoUsuario)
        {
            var retorno = new Retorno<int>();
            try
            {
                bool Salva = false;

                // Company 47 bypasses the time window.
                if (LocalizacaoUsuario.IdEmpresa == 47) {
                    Salva = true;
                } else if(DateTime.Now > new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 05, 00, 00)) {
                    if (DateTime.Now < new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 00, 00))
                        Salva = true;
                }

                if (Salva)
                {
                    // Uses the caller's Context, unlike InsertLocalizacaoUsuario.
                    var localizacaoUsuarioSalvo = _localizacaoUsuarioRepositorio.Save(context, InsertEntidade(LocalizacaoUsuario));
                    if (localizacaoUsuarioSalvo != null)
                    {
                        retorno.Data = localizacaoUsuarioSalvo.Id;
                    }
                    else
                    {
                        retorno.Sucesso = false;
                        retorno.Mensagem = "Ocorreu um erro ao salvar a localização atual";
                    }
                }
                else
                {
                    // A skipped reading returns Data 0 and leaves Sucesso and Mensagem untouched,
                    // so only the id shows that nothing was saved.
                    retorno.Data = 0;
                }
            }
            catch (Exception e)
            {
                retorno.Sucesso = false;
                retorno.Mensagem = "Ocorreu um erro ao salvar a localização atual";
            }

            return retorno;
        }


        /// <summary>
        /// Copies the reading fields one to one, sets IdJsonRetorno to the fixed value 2369, marks
        /// the row active and stamps DataInclusao with the current local time.
        /// </summary>
        private LocalizacaoUsuarioNovo InsertEntidade(RetornoLocalizacaoUsuarioDTO LocalizacaoUsuario)
        {
            var entidade = new LocalizacaoUsuarioNovo()
            {
                IdUsuario = LocalizacaoUsuario.IdUsuario,
                Latitude = LocalizacaoUsuario.Latitude,
                Longitude = LocalizacaoUsuario.Longitude,
                StatusBateria = LocalizacaoUsuario.StatusBateria,
                StatusRede = LocalizacaoUsuario.StatusRede,
                IdEmpresa = LocalizacaoUsuario.IdEmpresa,
                Precisao = LocalizacaoUsuario.Precisao,
                Velocidade = LocalizacaoUsuario.Velocidade,
                Altitude = LocalizacaoUsuario.Altitude,
                Tempo = LocalizacaoUsuario.Tempo,
                IdJsonRetorno = 2369,
                ImeiPrimario = LocalizacaoUsuario.ImeiPrimario,
                ImeiSecundario = LocalizacaoUsuario.ImeiSecundario,
                NomeEquipamento = LocalizacaoUsuario.NomeEquipamento,
                NumeroTelefone = LocalizacaoUsuario.NumeroTelefone,
                IdCliente = LocalizacaoUsuario.IdCliente,
                IdTipoLocalizacao = LocalizacaoUsuario.IdTipoLocalizacao,
                IdTipoFuncionalidade = LocalizacaoUsuario.IdTipoFuncionalidade,
                IdAvaliacao = LocalizacaoUsuario.IdAvaliacao,
                GPS = LocalizacaoUsuario.GPS,
                Ativo = true,
                DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat),

            };

            return entidade;
        }
    }
}
