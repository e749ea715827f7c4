/*
 * State lookup with a Nome and a UF code of at most two characters, such as SP.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations;

namespace WellaNix.Global
{

    public class Estado : BaseEntidade
    {
        public string Nome { get; set; }

        [MaxLength(2)]
        public string UF { get; set; }

    }
}
