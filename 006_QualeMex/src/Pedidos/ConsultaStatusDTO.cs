namespace QualeMex.Pedidos
{
    #region ConsultaStatusDTO

    /// <summary>
    /// ConsultaStatusDTO.
    /// Última alterenação de Código: 19/05/2015
    /// </summary>
    public class ConsultaStatusDTO
    {
        #region Propriedades

        /// <summary>
        /// Descreve Resposta do Status.
        /// Última alteração de código:19/05/2015
        /// </summary>
        public string Status { get; set; }

      

        #endregion Propriedades
    }
    #endregion ConsultaStatusDTO
}
