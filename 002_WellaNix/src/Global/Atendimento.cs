/*
 * Plain entity with no behaviour of its own. It holds one service record: who made it (name,
 * document, user and organisation ids), when it was made, and the device state at that moment.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using WellaNix.Base;

namespace WellaNix.Global
{
    /// <summary>
    /// A service record made by a user, with the device data captured at that moment.
    /// </summary>
    public class Atendimento : BaseEntidade
    {
        public string Nome { get; set; }
        public string Documento { get; set; }
        public string GUID { get; set; }
        /// <summary>
        /// Refers by id to a registration; AtendimentoCadastro also carries a Nome and Documento,
        /// so a name and document sit in both places.
        /// </summary>
        public int IdAtendimentoCadastro { get; set; }
        public int IdUsuario { get; set; }
        public int IdCargo { get; set; }
        public int IdEmpresa { get; set; }
        public int IdDiretoria { get; set; }
        public int IdRegional { get; set; }
        public int IdFilial { get; set; }
        public int IdJsonRetorno { get; set; }
        public string VersaoApp { get; set; }
        public string StatusBateria { get; set; }
        public string StatusRede { get; set; }
        /// <summary>
        /// Two separate timestamps, one for sending and one for carrying out. Both are
        /// non-nullable, so an unset value reads DateTime.MinValue.
        /// </summary>
        public DateTime DataEnvio { get; set; }
        public DateTime DataRealizacao { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string ImeiPrimario { get; set; }
        public string ImeiSecundario { get; set; }
        public string NumeroTelefone { get; set; }
        public string NomeEquipamento { get; set; }
        /// <summary>
        /// These location readings are kept as text, unlike the numeric Latitude and Longitude, so
        /// no unit or format is enforced here.
        /// </summary>
        public string Precisao { get; set; }
        public string Velocidade { get; set; }
        public string Altitude { get; set; }
        public string Tempo { get; set; }
    }
}
