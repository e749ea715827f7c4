CREATE PROCEDURE [dbo].[SelectMetaMatinalDetalhado]
    @IdUsuario INT,
    @IdEmpresa INT
AS
BEGIN
    -- The user's active morning targets of the current month for the company's products, one row
    -- per product and day entered (a product with no day entered has one row without), with the
    -- product's subcategory and per subcategory: the month's target (the sum of its products'
    -- targets), the month's and today's entered values (MetaMatinalUsuario.Valor, days as
    -- dd/mm/yyyy) and the share of the target the month reached in percent.
    WITH SubCategoria AS (
        SELECT P.IdSubCategoria, SUM(M.Valor) AS MetaMensal,
               ISNULL(SUM((SELECT SUM(U.Valor) FROM [dbo].[MetaMatinalUsuario] U WHERE U.IdMetaMatinal = M.Id AND U.Ativo = 1)), 0) AS VendaMensal,
               ISNULL(SUM((SELECT SUM(U.Valor) FROM [dbo].[MetaMatinalUsuario] U WHERE U.IdMetaMatinal = M.Id AND U.Ativo = 1
                           AND U.DataReferencia = CONVERT(VARCHAR(10), GETDATE(), 103))), 0) AS VendaDiaria
        FROM [dbo].[MetaMatinal] M
        INNER JOIN [dbo].[Produto] P ON P.Id = M.IdProduto
        WHERE M.IdUsuario = @IdUsuario AND M.Ativo = 1 AND P.IdEmpresa = @IdEmpresa
          AND M.Mes = MONTH(GETDATE()) AND M.Ano = YEAR(GETDATE())
        GROUP BY P.IdSubCategoria)
    SELECT M.Id AS IdMetaMatinal, M.IdProduto, P.Nome AS Produto, P.IdSubCategoria, S.Nome AS SubCategoria, M.IdUsuario,
           US.Nome AS Usuario, M.Valor, M.Sugestao, M.Mes, M.Ano, MU.Id AS IdMetaMatinalUsuario, MU.Valor AS ValorUsuario,
           MU.Sugestao AS SugestaoUsuario, MU.DataReferencia,
           SC.MetaMensal, SC.VendaMensal, SC.VendaDiaria,
           CASE WHEN SC.MetaMensal > 0 THEN SC.VendaMensal * 100 / SC.MetaMensal ELSE 0 END AS PorcentagemAtingidoMensal
    FROM [dbo].[MetaMatinal] M
    INNER JOIN [dbo].[Produto] P ON P.Id = M.IdProduto
    INNER JOIN [dbo].[SubCategoria] S ON S.Id = P.IdSubCategoria
    INNER JOIN [dbo].[Usuario] US ON US.Id = M.IdUsuario
    INNER JOIN SubCategoria SC ON SC.IdSubCategoria = P.IdSubCategoria
    LEFT JOIN [dbo].[MetaMatinalUsuario] MU ON MU.IdMetaMatinal = M.Id AND MU.Ativo = 1
    WHERE M.IdUsuario = @IdUsuario
      AND M.Ativo = 1
      AND P.IdEmpresa = @IdEmpresa
      AND M.Mes = MONTH(GETDATE())
      AND M.Ano = YEAR(GETDATE())
    ORDER BY S.Nome, P.Nome, MU.Id
END
