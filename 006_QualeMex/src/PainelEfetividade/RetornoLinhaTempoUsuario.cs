/*
 * Describes one timeline entry: event text, a DateTime, a photo path and an icon name. No property
 * carries CampoApp.
 */
using System;
using QualeMex.Base;

namespace QualeMex.PainelEfetividade
{
    public class RetornoLinhaTempoUsuario : BaseDTO
    {
        public string Evento { get; set; }
        public DateTime DataEvento { get; set; }
        public string CaminhoFoto { get; set; }
        public string IconEvento { get; set; }
    }
}
