CREATE PROCEDURE [dbo].[SelectLeadPorId]
    @IdLead INT,
    @CaminhoIcones NVARCHAR(500)
AS
BEGIN
    -- One lead with its phase and origin names, its last activity and first responsible.
    SELECT L.Id, L.Nome, L.Telefone, L.Email, L.Mensagem, L.IdEmpresa, L.IdUsuario, L.GUID, L.IdJsonRetorno,
           L.IdTipoFaseLead, F.Nome AS TipoFaseLead, L.IdTipoOrigemLead, O.Nome AS TipoOrigemLead,
           CONVERT(VARCHAR(10), L.DataInclusao, 103) AS DataReferencia, L.DataInclusao, L.Ativo,
           (SELECT MAX(H.DataRealizacao) FROM [dbo].[HistoricoLead] H WHERE H.IdLead = L.Id AND H.Ativo = 1) AS UltimaAtividade,
           (SELECT TOP 1 U.Nome FROM [dbo].[ResponsavelLead] R INNER JOIN [dbo].[Usuario] U ON U.Id = R.IdResponsavel
            WHERE R.IdLead = L.Id AND R.Ativo = 1 ORDER BY R.Ordem) AS Responsavel
    FROM [dbo].[Lead] L
    INNER JOIN [dbo].[TipoFaseLead] F ON F.Id = L.IdTipoFaseLead
    INNER JOIN [dbo].[TipoOrigemLead] O ON O.Id = L.IdTipoOrigemLead
    WHERE L.Id = @IdLead
END
