CREATE PROCEDURE [dbo].[VerificaCondicaoPagamentoCliente]
    @IdEmpresa INT,
    @IdCliente INT,
    @IdCondicaoPagamento INT
AS
BEGIN
    -- '1' when the order may be invoiced on that payment condition: an active condition of the
    -- company and an active client of the company; else '0'.
    SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[CondicaoPagamento] CP
                             WHERE CP.Id = @IdCondicaoPagamento AND CP.IdEmpresa = @IdEmpresa AND CP.Ativo = 1)
                 AND EXISTS (SELECT 1 FROM [dbo].[Cliente] C WHERE C.Id = @IdCliente AND C.IdEmpresa = @IdEmpresa AND C.Ativo = 1)
                THEN '1' ELSE '0' END AS Resultado
END
