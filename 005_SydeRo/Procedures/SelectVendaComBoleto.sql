CREATE PROCEDURE [dbo].[SelectVendaComBoleto]
    @IdFormaPagamento INT
AS
BEGIN
    -- 1 when the payment form is a bank slip (boleto), else 0.
    SELECT CASE WHEN EXISTS (SELECT 1 FROM [dbo].[FormaPagamento] F
                             WHERE F.Id = @IdFormaPagamento AND F.Descricao LIKE '%Boleto%')
                THEN 1 ELSE 0 END AS VendaComBoleto
END
