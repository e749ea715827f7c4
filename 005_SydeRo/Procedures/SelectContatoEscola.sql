CREATE PROCEDURE [dbo].[SelectContatoEscola]
    @IdUsuario INT,
    @IdEmpresa INT
AS
BEGIN
    -- The active school contacts of the active clients of the company in the user's wallet, by
    -- school and name, with the contact's role.
    SELECT CI.Id, CI.Ativo, CI.CodigoIS, CI.CodigoProtheus, CI.IdCliente, CI.Escola, CI.Nome, CI.IdCargoIS, T.Nome AS CargoIS,
           CI.Email, CI.Telefone, CI.ResponsavelPedido, CI.ContatoNPS, CI.ContatoFinanceiro, CI.Colecoes, CI.QuantidadeTurmas
    FROM [dbo].[ContatoIS] CI
    INNER JOIN [dbo].[Cliente] C ON C.Id = CI.IdCliente
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.IdCliente = C.Id AND UC.IdUsuario = @IdUsuario AND UC.Ativo = 1
    LEFT JOIN [dbo].[TipoCargoIS] T ON T.Id = CI.IdCargoIS
    WHERE C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
      AND CI.Ativo = 1
    ORDER BY CI.Escola, CI.Nome
END
