CREATE PROCEDURE [dbo].[SelectBonusVendas]
    @IdEmpresa INT,
    @IdUsuario INT,
    @Mes INT,
    @Ano INT
AS
BEGIN
    -- The company's active sales bonus rules, each with the user and the units the user sold in
    -- the month @Mes/@Ano (items of the user's active orders of the company), by rule name.
    SELECT B.Descricao, B.Nome AS Titulo, B.Indicador, B.Valor, ISNULL(B.IdTipoIndicador, 0) AS IdTipoIndicador,
           U.Id AS IdUsuario, U.Nome AS Usuario,
           ISNULL((SELECT SUM(I.Quantidade) FROM [dbo].[Pedido] P INNER JOIN [dbo].[PedidoItem] I ON I.IdPedido = P.Id AND I.Ativo = 1
                   WHERE P.IdUsuario = U.Id AND P.IdEmpresa = @IdEmpresa AND P.Ativo = 1
                     AND YEAR(P.DataInclusao) = @Ano AND MONTH(P.DataInclusao) = @Mes), 0) AS RealQuantidade
    FROM [dbo].[BonusVendas] B
    INNER JOIN [dbo].[Usuario] U ON U.Id = @IdUsuario
    WHERE B.IdEmpresa = @IdEmpresa
      AND B.Ativo = 1
    ORDER BY B.Nome, B.Id
END
