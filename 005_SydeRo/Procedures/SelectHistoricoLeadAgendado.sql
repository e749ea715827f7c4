CREATE PROCEDURE [dbo].[SelectHistoricoLeadAgendado]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoIcones NVARCHAR(500)
AS
BEGIN
    -- The activities scheduled and not yet done on the company's active leads that the user
    -- included or is responsible for, soonest first, with the lead's columns and the activity
    -- type's icon address; the date as dd/mm/yyyy hh:mm.
    SELECT H.Id, H.Ativo, L.Nome, L.Telefone, L.Email, L.Mensagem,
           L.IdTipoFaseLead, F.Nome AS TipoFaseLead, L.IdTipoOrigemLead, O.Nome AS TipoOrigemLead,
           H.Descricao, H.IdTipoAtividadeLead, T.Nome AS TipoAtividadeLead, @CaminhoIcones + T.Icone AS IconeTipoAtividadeLead,
           CONVERT(VARCHAR(10), H.DataAgendamento, 103) + ' ' + CONVERT(VARCHAR(5), H.DataAgendamento, 108) AS DataAgendamento
    FROM [dbo].[HistoricoLead] H
    INNER JOIN [dbo].[Lead] L ON L.Id = H.IdLead
    INNER JOIN [dbo].[TipoFaseLead] F ON F.Id = L.IdTipoFaseLead
    INNER JOIN [dbo].[TipoOrigemLead] O ON O.Id = L.IdTipoOrigemLead
    INNER JOIN [dbo].[TipoAtividadeLead] T ON T.Id = H.IdTipoAtividadeLead
    WHERE L.IdEmpresa = @IdEmpresa
      AND L.Ativo = 1
      AND H.Ativo = 1
      AND H.DataAgendamento IS NOT NULL
      AND H.DataRealizacao IS NULL
      AND (L.IdUsuario = @IdUsuario
           OR EXISTS (SELECT 1 FROM [dbo].[ResponsavelLead] R WHERE R.IdLead = L.Id AND R.Ativo = 1 AND R.IdResponsavel = @IdUsuario))
    ORDER BY H.DataAgendamento, H.Id
END
