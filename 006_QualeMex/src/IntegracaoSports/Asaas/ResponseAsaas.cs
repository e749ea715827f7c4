/*
 * Wraps a response as a data list and an errors list, both null unless they are filled.
 */
using System.Collections.Generic;

namespace QualeMex.IntegracaoSports.Asaas
{
    public class ResponseAsaas
    {
        public List<ResponseDataAsaas> data { get; set; }
        public List<erroAsaas> errors { get; set; }
    }
}
