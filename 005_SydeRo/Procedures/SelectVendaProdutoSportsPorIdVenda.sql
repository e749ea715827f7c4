CREATE PROCEDURE [dbo].[SelectVendaProdutoSportsPorIdVenda]
    @IdVendaSports INT
AS
BEGIN
    -- The products of a sale, with name, picture and category, and the payment reference date of
    -- the student's plan when the line is a plan.
    SELECT VP.Id, VP.Ativo, VP.DataInclusao, VP.DataAtualizacao, VP.IdVendaSports, VP.IdProdutoSports,
           P.Nome AS ProdutoSports, P.Imagem AS ImagemProdutoSports, CP.Nome AS CategoriaProdutoSports,
           VP.Quantidade, VP.ValorUnitario, VP.ValorTotal, VP.Plano, AP.DataReferenciaPagamento
    FROM [dbo].[VendaProdutoSports] VP
    INNER JOIN [dbo].[ProdutoSports] P ON P.Id = VP.IdProdutoSports
    INNER JOIN [dbo].[CategoriaProdutoSports] CP ON CP.Id = P.IdCategoriaProdutoSports
    LEFT JOIN [dbo].[AlunoPlanoSports] AP ON AP.IdVendaSports = VP.IdVendaSports AND AP.IdProdutoSports = VP.IdProdutoSports
    WHERE VP.IdVendaSports = @IdVendaSports
    ORDER BY VP.Id
END
