CREATE PROCEDURE [dbo].[SelectLeadPorProdutoLead]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdProdutoLead NVARCHAR(MAX),
    @CaminhoIcones NVARCHAR(500)
AS
BEGIN
    -- The company's active leads interested in one of the products (ids joined by commas) that
    -- the user included or is responsible for, newest first; a lead with a pending scheduled
    -- activity has Agenda set.
    SELECT L.Id, L.Nome, L.Telefone, L.Email, L.Mensagem, L.GUID, L.Ativo, L.DataInclusao,
           L.IdTipoFaseLead, F.Nome AS TipoFaseLead, L.IdTipoOrigemLead, O.Nome AS TipoOrigemLead,
           CONVERT(VARCHAR(10), L.DataInclusao, 103) AS DataReferencia,
           DATEDIFF(DAY, ISNULL((SELECT MAX(H.DataRealizacao) FROM [dbo].[HistoricoLead] H WHERE H.IdLead = L.Id AND H.Ativo = 1), L.DataInclusao), GETDATE()) AS DiasSemInteracao,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[HistoricoLead] H WHERE H.IdLead = L.Id AND H.Ativo = 1 AND H.DataAgendamento IS NOT NULL AND H.DataRealizacao IS NULL) THEN 1 ELSE 0 END AS BIT) AS Agenda
    FROM [dbo].[Lead] L
    INNER JOIN [dbo].[TipoFaseLead] F ON F.Id = L.IdTipoFaseLead
    INNER JOIN [dbo].[TipoOrigemLead] O ON O.Id = L.IdTipoOrigemLead
    WHERE L.IdEmpresa = @IdEmpresa
      AND L.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[LeadProdutoInteresse] I WHERE I.IdLead = L.Id AND I.Ativo = 1
                  AND ',' + @IdProdutoLead + ',' LIKE '%,' + CAST(I.IdProdutoLead AS VARCHAR(10)) + ',%')
      AND (L.IdUsuario = @IdUsuario
           OR EXISTS (SELECT 1 FROM [dbo].[ResponsavelLead] R WHERE R.IdLead = L.Id AND R.Ativo = 1 AND R.IdResponsavel = @IdUsuario))
    ORDER BY L.DataInclusao DESC, L.Id DESC
END
