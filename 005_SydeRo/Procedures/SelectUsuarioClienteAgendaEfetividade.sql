CREATE PROCEDURE [dbo].[SelectUsuarioClienteAgendaEfetividade]
    @IdEmpresa INT,
    @IdUsuario INT,
    @DataInicio DATETIME,
    @DataTermino DATETIME
AS
BEGIN
    -- The visits scheduled between @DataInicio and @DataTermino (days inclusive) for the company's
    -- users under @IdUsuario that have no check-in at the client on that day yet, by user and day:
    -- the user with the number of such visits, the client, the agenda and its day (dd/mm/yyyy),
    -- and the justification sent for it, if any.
    SELECT CONVERT(VARCHAR(10), A.DataReferencia, 103) AS DataReferencia, A.Id AS IdAgenda, U.Imagem, U.Id AS IdUsuario,
           U.Nome AS Usuario, C.Id AS IdCliente, C.Nome AS Cliente, AJ.IdTipoAgendaJustificativa AS IdTipoJustificativa,
           TJ.Nome AS TipoJustificativa,
           COUNT(UCA.Id) OVER (PARTITION BY U.Id) AS QtdeAgenda
    FROM [dbo].[Agenda] A
    INNER JOIN [dbo].[UsuarioClienteAgenda] UCA ON UCA.IdAgenda = A.Id AND UCA.Ativo = 1
    INNER JOIN [dbo].[UsuarioCliente] UC ON UC.Id = UCA.IdUsuarioCliente
    INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdUsuario
    INNER JOIN [dbo].[UsuarioHierarquia] H ON H.IdUsuario = U.Id AND H.Ativo = 1 AND H.DataFim IS NULL
    LEFT JOIN [dbo].[AgendaJustificativa] AJ ON AJ.IdAgenda = A.Id AND AJ.IdCliente = C.Id AND AJ.Ativo = 1
    LEFT JOIN [dbo].[TipoAgendaJustificativa] TJ ON TJ.Id = AJ.IdTipoAgendaJustificativa
    WHERE H.IdSuperior = @IdUsuario
      AND U.IdEmpresa = @IdEmpresa
      AND U.Ativo = 1
      AND A.Ativo = 1
      AND CAST(A.DataReferencia AS DATE) BETWEEN CAST(@DataInicio AS DATE) AND CAST(@DataTermino AS DATE)
      AND NOT EXISTS (SELECT 1 FROM [dbo].[Avaliacao] AV
                      INNER JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = AV.Id AND AC.Ativo = 1
                      WHERE AV.IdExecutor = U.Id AND AC.IdCliente = C.Id
                        AND CAST(AC.CheckIn AS DATE) = CAST(A.DataReferencia AS DATE))
    ORDER BY U.Nome, A.DataReferencia, C.Nome
END
