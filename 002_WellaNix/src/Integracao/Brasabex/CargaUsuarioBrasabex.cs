/*
 * Holds a user record with an integer code, name, tax id, role, contract type and branch code. The
 * superior's integer code, name and role are copied flat into the same row.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Global;

namespace WellaNix.Integracao.Brasabex
{
    public class CargaUsuarioBrasabex : BaseEntidade
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public string CgcCnpj { get; set; }
        public string Cargo { get; set; }
        public string TipoContrato { get; set; }
        public string CodFilial { get; set; }
        /// <summary>
        /// Non-nullable int, so a user without a superior still holds a value, 0 by default.
        /// </summary>
        public int CodigoSuperior { get; set; }
        public string NomeSuperior { get; set; }
        public string CargoSuperior { get; set; }
    }
}
