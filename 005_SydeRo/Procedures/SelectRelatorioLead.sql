CREATE PROCEDURE [dbo].[SelectRelatorioLead]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT,
    @CampoBusca VARCHAR(MAX),
    @IdTipoFaseLead VARCHAR(MAX) = NULL,
    @IdTipoOrigemLead VARCHAR(MAX) = NULL,
    @IdResponsavel VARCHAR(MAX) = NULL,
    @IdTipoOpcaoLead VARCHAR(MAX) = NULL,
    @IdTipoProdutoLead VARCHAR(MAX) = NULL,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The company's active leads received in the period, newest first: their contact, phase, origin,
    -- the user who took them and their first responsible. @CampoBusca ('' : all) is looked up in the
    -- name, e-mail and phone; the lists (an empty list: all) narrow by phase, origin, responsible,
    -- and the option and type of a product the lead is interested in.
    SELECT L.Id, L.Nome, L.Telefone, L.Email, L.Mensagem, F.Nome AS Fase, O.Nome AS Origem, U.Nome AS Usuario,
           (SELECT TOP 1 R.Nome FROM [dbo].[ResponsavelLead] R WHERE R.IdLead = L.Id AND R.Ativo = 1 ORDER BY R.Ordem, R.Id) AS Responsavel,
           L.DataInclusao AS Data
    FROM [dbo].[Lead] L
    LEFT JOIN [dbo].[TipoFaseLead] F ON F.Id = L.IdTipoFaseLead
    LEFT JOIN [dbo].[TipoOrigemLead] O ON O.Id = L.IdTipoOrigemLead
    LEFT JOIN [dbo].[Usuario] U ON U.Id = L.IdUsuario
    WHERE L.IdEmpresa = @IdEmpresa AND L.Ativo = 1
      AND CAST(L.DataInclusao AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND (ISNULL(@CampoBusca, '') = '' OR L.Nome LIKE '%' + @CampoBusca + '%' OR L.Email LIKE '%' + @CampoBusca + '%' OR L.Telefone LIKE '%' + @CampoBusca + '%')
      AND (ISNULL(@IdTipoFaseLead, '') = '' OR CHARINDEX(',' + CAST(L.IdTipoFaseLead AS VARCHAR(10)) + ',', ',' + @IdTipoFaseLead + ',') > 0)
      AND (ISNULL(@IdTipoOrigemLead, '') = '' OR CHARINDEX(',' + CAST(L.IdTipoOrigemLead AS VARCHAR(10)) + ',', ',' + @IdTipoOrigemLead + ',') > 0)
      AND (ISNULL(@IdResponsavel, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[ResponsavelLead] R WHERE R.IdLead = L.Id AND R.Ativo = 1
                                                        AND CHARINDEX(',' + CAST(R.IdResponsavel AS VARCHAR(10)) + ',', ',' + @IdResponsavel + ',') > 0))
      AND (ISNULL(@IdTipoOpcaoLead, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[LeadProdutoInteresse] I INNER JOIN [dbo].[ProdutoLead] P ON P.Id = I.IdProdutoLead
                                                          WHERE I.IdLead = L.Id AND I.Ativo = 1 AND CHARINDEX(',' + CAST(P.IdTipoOpcaoProdutoLead AS VARCHAR(10)) + ',', ',' + @IdTipoOpcaoLead + ',') > 0))
      AND (ISNULL(@IdTipoProdutoLead, '') = '' OR EXISTS (SELECT 1 FROM [dbo].[LeadProdutoInteresse] I INNER JOIN [dbo].[ProdutoLead] P ON P.Id = I.IdProdutoLead
                                                            WHERE I.IdLead = L.Id AND I.Ativo = 1 AND CHARINDEX(',' + CAST(P.IdTipoProdutoLead AS VARCHAR(10)) + ',', ',' + @IdTipoProdutoLead + ',') > 0))
    ORDER BY L.DataInclusao DESC, L.Id DESC
END
