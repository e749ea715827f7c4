using MibeTec.Base;
using MibeTec.Erros;
using QualeMex.Base;
using WellaNix.Usuarios;
using ZenraVel.Retornos;
using BelreVik.Usuarios;
using System;
using System.Globalization;

namespace MibeTec.Global
{
    /// <summary>
    /// Operations that belong to no single register of the Global area.
    /// </summary>
    public class GlobalBusiness : BaseBusiness<BaseDTO>
    {
        private readonly UsuarioAfastamentoRepositorio _usuarioAfastamentoRepositorio;

        public GlobalBusiness()
        {
            _usuarioAfastamentoRepositorio = new UsuarioAfastamentoRepositorio();
        }

        /// <summary>
        /// Records a leave of the user from DataInicio to DataTermino, of the type IdTipoStatus.
        /// A missing start is today and a missing end is the start. Data is true when the leave
        /// was stored.
        /// </summary>
        public Retorno<bool> AfastarUsuario(int IdUsuario, DateTime? DataInicio, DateTime? DataTermino, int IdTipoStatus)
        {
            Retorno<bool> retorno = new Retorno<bool>();

            try
            {
                DateTime inicio = (DataInicio ?? DateTime.Today).Date;
                DateTime fim = (DataTermino ?? inicio).Date;

                if (fim < inicio)
                {
                    retorno.Sucesso = false;
                    retorno.Mensagem = "A data de término não pode ser anterior à data de início!";
                    return retorno;
                }

                var afastamento = new UsuarioAfastamento()
                {
                    IdUsuario = IdUsuario,
                    IdTipoAfastamento = IdTipoStatus,
                    DataInicio = inicio,
                    DataFim = fim
                };

                afastamento.Ativo = true;
                afastamento.DataInclusao = Convert.ToDateTime(DateTime.Now, CultureInfo.GetCultureInfo("pt-br").DateTimeFormat);

                retorno.Data = _usuarioAfastamentoRepositorio.Save(afastamento) != null;
                retorno.Mensagem = "O Afastamento foi cadastrado com sucesso";
            }
            catch (Exception ex)
            {
                new ErroBusiness().IncluirErro(IdUsuario, ex.StackTrace, ex.Message);
                retorno.Sucesso = false;
                retorno.Mensagem = "Erro ao salvar Afastamento";
            }

            return retorno;
        }
    }
}
