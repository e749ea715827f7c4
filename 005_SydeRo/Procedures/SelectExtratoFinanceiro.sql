CREATE PROCEDURE [dbo].[SelectExtratoFinanceiro]
    @IdUsuario INT
AS
BEGIN
    -- The financial statements of the clients of the user's wallet, one row per active statement
    -- entry by due date, with the client's approved credit (its latest active limit), the credit
    -- used (the sum of its entries) and what is left.
    SELECT X.IdCliente, X.CreditoAprovado, X.CreditoUtilizado, X.CreditoAprovado - X.CreditoUtilizado AS CreditoDisponivel,
           E.FormaPagamento, E.NumeroPedido, E.Vencimento AS DataVencimento, E.Status, E.Valor
    FROM (SELECT UC.IdCliente,
                 ISNULL((SELECT TOP 1 L.CreditoAprovado FROM [dbo].[LimiteCredito] L WHERE L.IdCliente = UC.IdCliente AND L.Ativo = 1 ORDER BY L.Id DESC), 0) AS CreditoAprovado,
                 ISNULL((SELECT SUM(F.Valor) FROM [dbo].[ExtratoFinanceiro] F WHERE F.IdCliente = UC.IdCliente AND F.Ativo = 1), 0) AS CreditoUtilizado
          FROM [dbo].[UsuarioCliente] UC
          WHERE UC.IdUsuario = @IdUsuario
            AND UC.Ativo = 1) X
    INNER JOIN [dbo].[ExtratoFinanceiro] E ON E.IdCliente = X.IdCliente AND E.Ativo = 1
    ORDER BY X.IdCliente, E.Vencimento, E.Id
END
