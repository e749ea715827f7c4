CREATE PROCEDURE [dbo].[SelectClienteAgenda]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataReferencia DATETIME,
    @IdTipoEndereco INT
AS
BEGIN
    -- The active clients of the user's wallet in the company, by name, with their active address
    -- of type @IdTipoEndereco and, when the user visits them on @DataReferencia, that visit.
    SELECT C.Id, UC.Id AS IdUsuarioCliente, C.Codigo, C.Nome, C.CNPJ, E.Logradouro, E.Numero, E.Bairro, E.Cidade, E.UF,
           C.Latitude, C.Longitude, V.IdUsuarioClienteAgenda, V.OrdemVisita, V.IdTipoAgendaRoteiro,
           CAST(CASE WHEN V.IdUsuarioClienteAgenda IS NULL THEN 0 ELSE 1 END AS BIT) AS Agendado
    FROM [dbo].[UsuarioCliente] UC
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1 AND EN.IdTipoEndereco = @IdTipoEndereco
                 ORDER BY CE.Id DESC) E
    OUTER APPLY (SELECT TOP 1 UCA.Id AS IdUsuarioClienteAgenda, UCA.OrdemVisita, UCA.IdTipoAgendaRoteiro
                 FROM [dbo].[UsuarioClienteAgenda] UCA
                 INNER JOIN [dbo].[Agenda] A ON A.Id = UCA.IdAgenda
                 WHERE UCA.IdUsuarioCliente = UC.Id AND UCA.Ativo = 1 AND A.Ativo = 1
                   AND CAST(A.DataReferencia AS DATE) = CAST(@DataReferencia AS DATE)) V
    WHERE UC.IdUsuario = @IdUsuario
      AND UC.Ativo = 1
      AND C.IdEmpresa = @IdEmpresa
      AND C.Ativo = 1
    ORDER BY C.Nome
END
