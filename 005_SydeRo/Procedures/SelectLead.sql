CREATE PROCEDURE [dbo].[SelectLead]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT,
    @CampoBusca NVARCHAR(200),
    @IdTipoFaseLead NVARCHAR(MAX) = NULL,
    @IdTipoOrigemLead NVARCHAR(MAX) = NULL,
    @IdResponsavel NVARCHAR(MAX) = NULL,
    @IdTipoOpcaoLead NVARCHAR(MAX) = NULL,
    @IdTipoProdutoLead NVARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME,
    @CaminhoIcones NVARCHAR(500)
AS
BEGIN
    -- The company's active leads included between @DataInicio and @DataTermino (whole days) whose
    -- name, e-mail or phone holds @CampoBusca; each id list (ids joined by commas, NULL or empty:
    -- all) filters phase, origin, responsible and the option and type of the products of
    -- interest. An administrator or master (cargo types 305, 307) sees every lead; anyone else
    -- the leads they included or are responsible for. Newest first.
    SELECT L.Id, L.Nome, L.Telefone, L.Email, L.Mensagem, L.IdEmpresa, L.IdUsuario, L.GUID, L.IdJsonRetorno,
           L.IdTipoFaseLead, F.Nome AS TipoFaseLead, L.IdTipoOrigemLead, O.Nome AS TipoOrigemLead,
           CONVERT(VARCHAR(10), L.DataInclusao, 103) AS DataReferencia, L.DataInclusao, L.Ativo,
           (SELECT MAX(H.DataRealizacao) FROM [dbo].[HistoricoLead] H WHERE H.IdLead = L.Id AND H.Ativo = 1) AS UltimaAtividade,
           DATEDIFF(DAY, ISNULL((SELECT MAX(H.DataRealizacao) FROM [dbo].[HistoricoLead] H WHERE H.IdLead = L.Id AND H.Ativo = 1), L.DataInclusao), GETDATE()) AS DiasSemInteracao,
           CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[HistoricoLead] H WHERE H.IdLead = L.Id AND H.Ativo = 1 AND H.DataAgendamento IS NOT NULL AND H.DataRealizacao IS NULL) THEN 1 ELSE 0 END AS BIT) AS Agenda,
           (SELECT TOP 1 U.Nome FROM [dbo].[ResponsavelLead] R INNER JOIN [dbo].[Usuario] U ON U.Id = R.IdResponsavel
            WHERE R.IdLead = L.Id AND R.Ativo = 1 ORDER BY R.Ordem) AS Responsavel
    FROM [dbo].[Lead] L
    INNER JOIN [dbo].[TipoFaseLead] F ON F.Id = L.IdTipoFaseLead
    INNER JOIN [dbo].[TipoOrigemLead] O ON O.Id = L.IdTipoOrigemLead
    WHERE L.IdEmpresa = @IdEmpresa
      AND L.Ativo = 1
      AND L.DataInclusao >= CAST(@DataInicio AS DATE)
      AND L.DataInclusao < DATEADD(DAY, 1, CAST(@DataTermino AS DATE))
      AND (ISNULL(@CampoBusca, '') = '' OR L.Nome LIKE '%' + @CampoBusca + '%' OR L.Email LIKE '%' + @CampoBusca + '%' OR L.Telefone LIKE '%' + @CampoBusca + '%')
      AND (ISNULL(@IdTipoFaseLead, '') = '' OR ',' + @IdTipoFaseLead + ',' LIKE '%,' + CAST(L.IdTipoFaseLead AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdTipoOrigemLead, '') = '' OR ',' + @IdTipoOrigemLead + ',' LIKE '%,' + CAST(L.IdTipoOrigemLead AS VARCHAR(10)) + ',%')
      AND (ISNULL(@IdResponsavel, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[ResponsavelLead] R WHERE R.IdLead = L.Id AND R.Ativo = 1
           AND ',' + @IdResponsavel + ',' LIKE '%,' + CAST(R.IdResponsavel AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdTipoOpcaoLead, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[LeadProdutoInteresse] I INNER JOIN [dbo].[ProdutoLead] P ON P.Id = I.IdProdutoLead
           WHERE I.IdLead = L.Id AND I.Ativo = 1 AND ',' + @IdTipoOpcaoLead + ',' LIKE '%,' + CAST(P.IdTipoOpcaoProdutoLead AS VARCHAR(10)) + ',%'))
      AND (ISNULL(@IdTipoProdutoLead, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[LeadProdutoInteresse] I INNER JOIN [dbo].[ProdutoLead] P ON P.Id = I.IdProdutoLead
           WHERE I.IdLead = L.Id AND I.Ativo = 1 AND ',' + @IdTipoProdutoLead + ',' LIKE '%,' + CAST(P.IdTipoProdutoLead AS VARCHAR(10)) + ',%'))
      AND (@IdTipoCargo IN (305, 307) OR L.IdUsuario = @IdUsuario
           OR EXISTS (SELECT 1 FROM [dbo].[ResponsavelLead] R WHERE R.IdLead = L.Id AND R.Ativo = 1 AND R.IdResponsavel = @IdUsuario))
    ORDER BY L.DataInclusao DESC, L.Id DESC
END
