CREATE PROCEDURE [dbo].[SelectPosicaoDivulgacaoProduto]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active display positions for product promotions, by name.
    SELECT P.Id, P.Ativo, P.IdEmpresa, P.Nome
    FROM [dbo].[PosicaoDivulgacaoProduto] P
    WHERE P.IdEmpresa = @IdEmpresa
      AND P.Ativo = 1
    ORDER BY P.Nome
END
