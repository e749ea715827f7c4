CREATE PROCEDURE [dbo].[SelectCadastroClienteAppTipoCliente]
    @IdEmpresa INT,
    @IdUsuario INT,
    @Status BIT,
    @CampoBusca NVARCHAR(200),
    @Latitude NVARCHAR(50),
    @Longitude NVARCHAR(50),
    @IdTipoCliente NVARCHAR(MAX) = NULL
AS
BEGIN
    -- The client list of the app (SelectCadastroClienteApp), which filters by client type too.
    EXEC [dbo].[SelectCadastroClienteApp] @IdEmpresa, @IdUsuario, @Status, @CampoBusca, @Latitude, @Longitude, @IdTipoCliente
END
