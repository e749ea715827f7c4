/*
 * Entity for one activity step within a process, storing who did it and a snapshot of the device
 * at that moment: position, battery, network, device identifiers and motion readings.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Atividades
{
    /// <summary>
    /// An activity carried out within a process, with the device data captured at that moment.
    /// </summary>
    public class ProcessoAtividade : BaseEntidade
    {
        public int IdProcesso { get; set; }
        public int IdAtividade { get; set; }
        /// <summary>
        /// Coordinates are non-nullable doubles, so a position that was never set reads as 0,0.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string StatusBateria { get; set; }
        public string StatusRede { get; set; }
        public int IdUsuario { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        /// <summary>
        /// Accuracy, speed, altitude and time are strings, unlike the coordinates, so they are
        /// stored as given with no parsing here.
        /// </summary>
        public string Precisao { get; set; }
        public string Velocidade { get; set; }
        public string Altitude { get; set; }
        public string Tempo { get; set; }
        /// <summary>
        /// Client and location type are optional; null means the activity has none.
        /// </summary>
        public int? IdCliente { get; set; }
        public int? IdTipoLocalizacao { get; set; }
        public string GUID { get; set; }
    }
}
