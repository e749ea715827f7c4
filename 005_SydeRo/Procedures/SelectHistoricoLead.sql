CREATE PROCEDURE [dbo].[SelectHistoricoLead]
    @IdLead INT,
    @CaminhoIcones NVARCHAR(500)
AS
BEGIN
    -- The lead's active activities, newest first: done when it has a realization date, scheduled
    -- when it has only a scheduling date, late when that date has passed; dates as dd/mm/yyyy
    -- and hours as hh:mm.
    SELECT H.Id, H.IdLead, H.Descricao, H.IdTipoAtividadeLead, T.Nome AS TipoAtividadeLead,
           @CaminhoIcones + T.Icone AS IconeTipoAtividadeLead,
           CAST(CASE WHEN H.DataRealizacao IS NOT NULL THEN 1 ELSE 0 END AS BIT) AS Realizado,
           CAST(CASE WHEN H.DataRealizacao IS NULL AND H.DataAgendamento < GETDATE() THEN 1 ELSE 0 END AS BIT) AS Atrasado,
           CAST(CASE WHEN H.DataRealizacao IS NULL AND H.DataAgendamento IS NOT NULL THEN 1 ELSE 0 END AS BIT) AS Agendado,
           CONVERT(VARCHAR(10), H.DataAgendamento, 103) AS DataAgendamento, CONVERT(VARCHAR(5), H.DataAgendamento, 108) AS HoraAgendamento,
           CONVERT(VARCHAR(10), H.DataRealizacao, 103) AS DataRealizacao, CONVERT(VARCHAR(5), H.DataRealizacao, 108) AS HoraRealizacao,
           H.Latitude, H.Longitude, H.GPS, H.IdUsuario, H.IdJsonRetorno, H.GUID, H.Ativo, H.DataInclusao
    FROM [dbo].[HistoricoLead] H
    INNER JOIN [dbo].[TipoAtividadeLead] T ON T.Id = H.IdTipoAtividadeLead
    WHERE H.IdLead = @IdLead
      AND H.Ativo = 1
    ORDER BY H.DataInclusao DESC, H.Id DESC
END
