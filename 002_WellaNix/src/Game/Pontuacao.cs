/*
 * Holds two game score tables. Pontuacao records points credited to a user, optionally tied to a
 * client and a product, and classed by a TipoIndicadorGamefication. PontuacaoGame stores
 * per-company bands that map a Valor indicator and a value range to a score.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;
using WellaNix.Global;
using WellaNix.Usuarios;

namespace WellaNix.Game
{
    public class Pontuacao : BaseEntidade
    {
        public int IdUsuario { get; set; }

        [ForeignKey("IdUsuario")]
        public virtual Usuario Usuario { get; set; }

        public Nullable<int> IdCliente { get; set; }

        /// <summary>
        /// Clientes resolves to WellaNix.Clientes through the enclosing WellaNix namespace, because
        /// this file has no using directive for it; Produtos.Produto below resolves the same way.
        /// </summary>
        [ForeignKey("IdCliente")]
        public virtual Clientes.Cliente Cliente { get; set; }

        public Nullable<int> IdProduto { get; set; }

        [ForeignKey("IdProduto")]
        public virtual Produtos.Produto Produto { get; set; }

        public decimal Pontos { get; set; }

        public int IdTipoIndicadorGamefication { get; set; }

        [ForeignKey("IdTipoIndicadorGamefication")]
        public virtual TipoIndicadorGamefication TipoIndicadorGamefication { get; set; }

        /// <summary>
        /// The company key is nullable here, while PontuacaoGame below requires one.
        /// </summary>
        public Nullable<int> IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }
    }

    /// <summary>
    /// Cadastramento das principais pontuações relacionadas a modulo game.
    /// </summary>
    public class PontuacaoGame : BaseEntidade
    {
        /// <summary>
        /// Empresa associada
        /// </summary>
        public int IdEmpresa { get; set; }

        [ForeignKey("IdEmpresa")]
        public virtual Empresa Empresa { get; set; }

        /// <summary>
        /// Valor máximo
        /// </summary>
        public decimal ValorMaximo { get; set; }

        /// <summary>
        /// Valor mínimo
        /// </summary>
        public decimal ValorMinimo { get; set; }

        /// <summary>
        /// Score attached to the band; it is a decimal that only shares its name with the Pontuacao
        /// class above.
        /// </summary>
        public decimal Pontuacao { get; set; }

        /// <summary>
        /// Tipo do Indicador a qual será configurado
        /// </summary>
        public int IdIndicador { get; set; }

        [ForeignKey("IdIndicador")]
        public virtual Valor Indicador { get; set; }
    }
}
