CREATE PROCEDURE [dbo].[SelectMapaHistoricoLead]
    @IdLead INT,
    @CaminhoIcones NVARCHAR(500)
AS
BEGIN
    -- The lead's active activities that carry a GPS position, oldest first, for a map.
    SELECT H.Descricao, T.Nome AS TipoAtividadeLead, @CaminhoIcones + T.Icone AS IconeTipoAtividadeLead,
           CONVERT(VARCHAR(10), H.DataAgendamento, 103) AS DataAgendamento,
           CONVERT(VARCHAR(10), H.DataRealizacao, 103) AS DataRealizacao,
           CAST(CASE WHEN H.DataRealizacao IS NOT NULL THEN 1 ELSE 0 END AS BIT) AS Realizado,
           CAST(CASE WHEN H.DataRealizacao IS NULL AND H.DataAgendamento < GETDATE() THEN 1 ELSE 0 END AS BIT) AS Atrasado,
           CAST(CASE WHEN H.DataRealizacao IS NULL AND H.DataAgendamento IS NOT NULL THEN 1 ELSE 0 END AS BIT) AS Agendado,
           H.Latitude, H.Longitude
    FROM [dbo].[HistoricoLead] H
    INNER JOIN [dbo].[TipoAtividadeLead] T ON T.Id = H.IdTipoAtividadeLead
    WHERE H.IdLead = @IdLead
      AND H.Ativo = 1
      AND H.GPS = 1
    ORDER BY H.DataInclusao, H.Id
END
