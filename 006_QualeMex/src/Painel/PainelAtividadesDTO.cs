/*
 * One dashboard activity row: the evaluation type, the executor and the evaluated person with
 * their positions, and the inclusion time.
 */
using System;

namespace QualeMex.Painel
{
    public class PainelAtividadesDTO
    {
        public int IdTipoAvaliacao { get; set; }

        public string Executor { get; set; }

        public string CargoExecutor { get; set; }

        public string Avaliado { get; set; }

        public string CargoAvaliado { get; set; }

        public DateTime DataInclusao { get; set; }
    }
}
