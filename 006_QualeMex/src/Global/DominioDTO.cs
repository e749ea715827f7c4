/*
 * A named domain whose values come as a list of ValorDTO. ValorDTO points back through IdDominio
 * and Dominio, so the two types reference each other.
 */
using System.Collections.Generic;
using QualeMex.Base;

namespace QualeMex.Global
{
    public class DominioDTO : BaseDTO
    {
        public string Nome { get; set; }
        public List<ValorDTO> ListaValor { get; set; }
    }
}
