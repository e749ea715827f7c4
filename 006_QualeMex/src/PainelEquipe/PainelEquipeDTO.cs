/*
 * Holds a flat row for one team member on the team panel: map position, battery and network state,
 * device, client, check-in, visit and order counts, address and branch. CampoApp marks only a
 * subset of properties. Cargo, Nome, Codigo, the status strings and every counter are unmarked.
 * Unlike PainelEquipeCronogramaDTO, it has CheckIn, CheckInRealizado and VisitasCanceladas in
 * place of Atividade and AtividadeRealizada.
 */
using ZenraVel.Atributos;

namespace QualeMex.PainelEquipe
{
    public class PainelEquipeDTO
    {
        [CampoApp]
        public int Ordem { get; set; }
        public string Cargo { get; set; }
        [CampoApp]
        public int IdUsuario { get; set; }
        public string Imagem { get; set; }
        public string Nome { get; set; }
        public string Codigo { get; set; }
        /// <summary>
        /// Both coordinates are non-nullable doubles, so a row whose position was never set reads
        /// as 0,0.
        /// </summary>
        [CampoApp]
        public double Latitude { get; set; }
        [CampoApp]
        public double Longitude { get; set; }
        [CampoApp]
        public string StatusBateria { get; set; }
        [CampoApp]
        public string DataInclusao { get; set; }
        [CampoApp]
        public string Horas { get; set; }
        [CampoApp]
        public int IdTipoLocalizacao { get; set; }
        [CampoApp]
        public string TipoLocalizacao { get; set; }
        [CampoApp]
        public string NumeroTelefone { get; set; }
        [CampoApp]
        public string NomeEquipamento { get; set; }
        [CampoApp]
        public string Cliente { get; set; }
        public string Sincronismo { get; set; }
        public string Ponto { get; set; }
        public string CheckIn { get; set; }
        public string StatusRede { get; set; }
        public string GPS { get; set; }
        [CampoApp]
        public string Cor { get; set; }
        public string TipoAfastamento { get; set; }
        /// <summary>
        /// The bools default to false and the ints to 0. An unset row therefore reads as no
        /// rodizio, no check-in and zero visits or orders.
        /// </summary>
        public bool Rodizio { get; set; }
        public int VisitasRealizadas { get; set; }
        public int VisitasAgendadas { get; set; }
        public int VisitasJustificadas { get; set; }
        /// <summary>
        /// Only this panel type carries a cancelled-visit count.
        /// </summary>
        public int VisitasCanceladas { get; set; }
        public int Pedidos { get; set; }
        public int ForadeRota { get; set; }
        public string Endereco { get; set; }
        public bool CheckInRealizado { get; set; }
        public string Filial { get; set; }
        public string Celular { get; set; }
    }
}
