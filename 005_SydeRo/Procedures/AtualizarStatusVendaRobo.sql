CREATE PROCEDURE [dbo].[AtualizarStatusVendaRobo]
    @IdVendaSports INT
AS
BEGIN
    -- The sale's payment status from its active cash-flow slips: any overdue one makes it
    -- PagamentoAtrasado, else any waiting one PagamentoEmDia, else any paid one Pago, else (all
    -- cancelled) Cancelado. A sale with no slips is left as it is.
    DECLARE @Total INT, @Vencidos INT, @Abertos INT, @Pagos INT
    SET @Total = (SELECT COUNT(*) FROM [dbo].[FluxoCaixa] WHERE IdVendaSports = @IdVendaSports AND Ativo = 1)
    SET @Vencidos = (SELECT COUNT(*) FROM [dbo].[FluxoCaixa] WHERE IdVendaSports = @IdVendaSports AND Ativo = 1 AND IdTipoStatusPagamento = 8501)
    SET @Abertos = (SELECT COUNT(*) FROM [dbo].[FluxoCaixa] WHERE IdVendaSports = @IdVendaSports AND Ativo = 1 AND IdTipoStatusPagamento = 8503)
    SET @Pagos = (SELECT COUNT(*) FROM [dbo].[FluxoCaixa] WHERE IdVendaSports = @IdVendaSports AND Ativo = 1 AND IdTipoStatusPagamento = 8500)
    IF @Total = 0
        RETURN
    UPDATE [dbo].[VendaSports]
    SET IdStatusPagamento = CASE WHEN @Vencidos > 0 THEN 100004
                                 WHEN @Abertos > 0 THEN 100003
                                 WHEN @Pagos > 0 THEN 8500
                                 ELSE 8502 END,
        DataAtualizacao = GETDATE()
    WHERE Id = @IdVendaSports
END
