CREATE PROCEDURE [dbo].[BulkCargaCarteiraClienteCyvilia]
AS
BEGIN
    -- The loaded portfolio is the whole portfolio of the Cyvilia company (66): its active
    -- salesperson-client links (the load adds the new ones) that no loaded row holds any more, by
    -- salesperson CPF and client CNPJ, are ended. An empty load ends none.
    IF NOT EXISTS (SELECT 1 FROM [dbo].[CargaCarteiraClienteCyvilia])
        RETURN
    UPDATE [dbo].[UsuarioCliente]
    SET Ativo = 0, DataAtualizacao = GETDATE()
    WHERE Ativo = 1
      AND IdCliente IN (SELECT C.Id FROM [dbo].[Cliente] C WHERE C.IdEmpresa = 66)
      AND IdUsuario IN (SELECT U.Id FROM [dbo].[Usuario] U WHERE U.IdEmpresa = 66)
      AND NOT EXISTS (SELECT 1 FROM [dbo].[CargaCarteiraClienteCyvilia] K
                      INNER JOIN [dbo].[Usuario] U ON U.CPF = K.CodigoVendedor AND U.IdEmpresa = 66
                      INNER JOIN [dbo].[Cliente] C ON C.CNPJ = K.CodigoCliente AND C.IdEmpresa = 66
                      WHERE U.Id = UsuarioCliente.IdUsuario AND C.Id = UsuarioCliente.IdCliente)
END
