CREATE PROCEDURE [dbo].[SelectAgendaRoteiroFixo]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataReferencia DATETIME,
    @IdTipoEndereco INT
AS
BEGIN
    -- The user's route on @DataReferencia: the active visits to the company's clients, in visit
    -- order, with each client's active address of type @IdTipoEndereco.
    SELECT UCA.Id AS IdUsuarioClienteAgenda, A.Id AS IdAgenda, A.DataReferencia, UCA.OrdemVisita, UCA.IdTipoAgendaRoteiro,
           C.Id AS IdCliente, C.Codigo, C.Nome AS Cliente, E.Logradouro, E.Numero, E.Bairro, E.Cidade, E.UF, C.Latitude, C.Longitude
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = A.Id
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1 AND EN.IdTipoEndereco = @IdTipoEndereco
                 ORDER BY CE.Id DESC) E
    WHERE A.IdUsuario = @IdUsuario
      AND A.Ativo = 1
      AND UCA.Ativo = 1
      AND C.IdEmpresa = @IdEmpresa
      AND CAST(A.DataReferencia AS DATE) = CAST(@DataReferencia AS DATE)
    ORDER BY UCA.OrdemVisita
END
