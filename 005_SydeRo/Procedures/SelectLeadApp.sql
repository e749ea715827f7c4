CREATE PROCEDURE [dbo].[SelectLeadApp]
    @IdEmpresa INT,
    @IdUsuario INT,
    @CaminhoIcones NVARCHAR(500)
AS
BEGIN
    -- The company's active leads of the user (owner or one of its responsible users), newest
    -- first: phase and origin names, the origin's icon address (<origin type id>.png), whether an
    -- activity is scheduled from today and still not done, the days since the last activity done
    -- (or since the lead came in) and the day it came in (dd/mm/yyyy).
    SELECT L.Id, L.Ativo, L.Nome, L.Telefone, L.Email, L.Mensagem, L.IdTipoFaseLead, TF.Nome AS TipoFaseLead,
           L.IdTipoOrigemLead, TOL.Nome AS TipoOrigemLead,
           @CaminhoIcones + CONVERT(VARCHAR(10), TOL.IdTipoOrigemLead) + '.png' AS IconeTipoOrigemLead, L.GUID,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[HistoricoLead] H
                                  WHERE H.IdLead = L.Id AND H.Ativo = 1 AND H.DataRealizacao IS NULL
                                    AND H.DataAgendamento >= CAST(GETDATE() AS DATE))
                     THEN 1 ELSE 0 END AS BIT) AS Agenda,
           DATEDIFF(DAY, ISNULL((SELECT MAX(H.DataRealizacao) FROM [dbo].[HistoricoLead] H WHERE H.IdLead = L.Id AND H.Ativo = 1),
                                L.DataInclusao), GETDATE()) AS DiasSemInteracao,
           CONVERT(VARCHAR(10), L.DataInclusao, 103) AS DataReferencia
    FROM [dbo].[Lead] L
    INNER JOIN [dbo].[TipoFaseLead] TF ON TF.Id = L.IdTipoFaseLead
    INNER JOIN [dbo].[TipoOrigemLead] TOL ON TOL.Id = L.IdTipoOrigemLead
    WHERE L.IdEmpresa = @IdEmpresa
      AND L.Ativo = 1
      AND (L.IdUsuario = @IdUsuario
           OR EXISTS (SELECT 1 FROM [dbo].[ResponsavelLead] R WHERE R.IdLead = L.Id AND R.IdResponsavel = @IdUsuario AND R.Ativo = 1))
    ORDER BY L.DataInclusao DESC, L.Id DESC
END
