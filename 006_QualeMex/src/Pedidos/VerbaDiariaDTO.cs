/*
 * Same shape as VerbaDTO except that a DataReferencia string replaces Mes and Ano; no parsing of
 * that string happens here.
 */
using QualeMex.Base;
using ZenraVel.Atributos;

namespace QualeMex.Pedidos
{
    public class VerbaDiariaDTO : BaseDTO
    {
        public int IdUsuarioLogado { get; set; }

        public int IdEmpresa { get; set; }

        public int IdUsuario { get; set; }

        public string DataReferencia { get; set; }

        public int IdTipoVerba { get; set; }

        public decimal Valor { get; set; }
    }
}
