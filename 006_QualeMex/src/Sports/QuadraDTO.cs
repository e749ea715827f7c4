/*
 * A court belonging to a client, with its size, a covered flag, a type, a colour, and images held
 * both as one QuadraImagem string and as a list.
 */
using QualeMex.Clientes;
using System.Collections.Generic;

namespace QualeMex.Sports
{
    public class QuadraDTO : Base.BaseDTO
    {
        public string Nome { get; set; }

        public decimal Largura { get; set; }

        public decimal Comprimento { get; set; }

        /// <summary>
        /// Stored apart from Largura and Comprimento and not derived here, so a 10 by 20 court
        /// shows 200 only if whoever sets it writes that value.
        /// </summary>
        public decimal MetrosQuadrados { get; set; }

        public bool Coberta { get; set; }

        public int IdTipoQuadra { get; set; }
        public virtual TipoQuadraDTO TipoQuadra { get; set; }

        public int IdCliente { get; set; }

        public virtual ClienteDTO Cliente { get; set; }

        public int IdEmpresa { get; set; }

        public string QuadraImagem { get; set; }

        public List<QuadraImagemDTO> ListaQuadraImagem { get; set; }

        public string Cor { get; set; }


    }
}
