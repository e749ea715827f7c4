/*
 * Named entity that Clube rows reference through their required IdLiga.
 */
using WellaNix.Base;
using System.ComponentModel.DataAnnotations.Schema;

namespace WellaNix.Sports
{
    public class Liga : BaseEntidade
    {
        public string Nome { get; set; }
    }
}
