CREATE PROCEDURE [dbo].[VerificaClienteInadimplente]
    @IdEmpresa INT,
    @IdCliente INT,
    @IdCondicaoPagamento INT
AS
BEGIN
    -- '1' when the company's client has an active title of its financial statement past due
    -- (ExtratoFinanceiro) and the order is on another payment condition than the company's
    -- cash-in-advance one (payment type 'A Vista'); else '0'.
    SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[ExtratoFinanceiro] E
                             INNER JOIN [dbo].[Cliente] C ON C.Id = E.IdCliente
                             WHERE E.IdCliente = @IdCliente AND C.IdEmpresa = @IdEmpresa AND E.Ativo = 1
                               AND CAST(E.Vencimento AS DATE) < CAST(GETDATE() AS DATE))
                 AND NOT EXISTS (SELECT 1 FROM [dbo].[CondicaoPagamento] CP
                                 INNER JOIN [dbo].[FormaPagamento] FP ON FP.Id = CP.IdFormaPagamento
                                 WHERE CP.Id = @IdCondicaoPagamento AND FP.Descricao LIKE '%Vista%')
                THEN '1' ELSE '0' END AS Resultado
END
