using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Atividades
{
    /// <summary>
    /// A photo taken during an activity, tied to it by GUID.
    /// </summary>
    public class AtividadeImagem : BaseEntidade
    {
        public string GUID { get; set; }
        public string Imagem { get; set; }
        public string Observacao { get; set; }
        public string GUIDAtividade { get; set; }
        public string DataRealizacao { get; set; }
    }
}
