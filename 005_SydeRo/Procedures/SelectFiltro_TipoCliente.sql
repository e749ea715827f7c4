CREATE PROCEDURE [dbo].[SelectFiltro_TipoCliente]
    @IdEmpresa INT,
    @IdUsuario INT,
    @IdTipoCargo INT
AS
BEGIN
    -- Client type filter options: the values of the client type domain (4000), as SelectValorDominio lists them.
    EXEC [dbo].[SelectValorDominio] @IdUsuario, 4000
END
