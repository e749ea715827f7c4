CREATE PROCEDURE [dbo].[SelectUsuarioUpdate]
    @IdUsuario INT,
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- One user for the edit form: the user's columns, image address, current structure, role,
    -- channel and superior, active address, current client and working hours of each week day
    -- (DiaSemana 1 Sunday to 7 Saturday).
    SELECT U.Id, U.Codigo, U.Nome, U.CPF, U.Login, U.Senha, @CaminhoImagem + U.Imagem AS Imagem, U.IdEmpresa,
           U.IdDiaSemanaRodizio, U.Celular, U.Ferista, U.DataAdmissao, U.PIS, U.CarteiraTrabalho, U.HoraEntrada, U.HoraSaida,
           (SELECT TOP 1 X.IdDiretoria FROM [dbo].[UsuarioDiretoria] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL ORDER BY X.Id DESC) AS IdDiretoria,
           (SELECT TOP 1 X.IdRegional FROM [dbo].[UsuarioRegional] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL ORDER BY X.Id DESC) AS IdRegional,
           (SELECT TOP 1 X.IdFilial FROM [dbo].[UsuarioFilial] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL ORDER BY X.Id DESC) AS IdFilial,
           (SELECT TOP 1 X.IdCargo FROM [dbo].[UsuarioCargo] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL ORDER BY X.Id DESC) AS IdCargo,
           (SELECT TOP 1 X.IdCanal FROM [dbo].[UsuarioCanal] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL ORDER BY X.Id DESC) AS IdCanal,
           (SELECT TOP 1 X.IdSuperior FROM [dbo].[UsuarioHierarquia] X WHERE X.IdUsuario = U.Id AND X.Ativo = 1 AND X.DataFim IS NULL ORDER BY X.Id DESC) AS IdSuperior,
           E.IdEndereco, E.Logradouro, E.Numero, E.Complemento, E.Bairro, E.CEP, E.Cidade, E.UF, ISNULL(E.Latitude, 0) AS Latitude, ISNULL(E.Longitude, 0) AS Longitude,
           ISNULL(CL.Id, 0) AS IdClienteAtual, CL.Nome AS Cliente, CL.UF AS UFCliente,
           ISNULL((SELECT TOP 1 ES.Id FROM [dbo].[Estado] ES WHERE ES.UF = CL.UF), 0) AS IdEstadoCliente,
           H.HoraEntradaDomingo, H.HoraSaidaDomingo, H.HoraEntradaSegunda, H.HoraSaidaSegunda, H.HoraEntradaTerca, H.HoraSaidaTerca,
           H.HoraEntradaQuarta, H.HoraSaidaQuarta, H.HoraEntradaQuinta, H.HoraSaidaQuinta, H.HoraEntradaSexta, H.HoraSaidaSexta,
           H.HoraEntradaSabado, H.HoraSaidaSabado
    FROM [dbo].[Usuario] U
    OUTER APPLY (SELECT TOP 1 EN.Id AS IdEndereco, EN.Logradouro, EN.Numero, EN.Complemento, EN.Bairro, EN.CEP, CI.Nome AS Cidade, ES.UF, EN.Latitude, EN.Longitude
                 FROM [dbo].[UsuarioEndereco] UE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = UE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE UE.IdUsuario = U.Id AND UE.Ativo = 1
                 ORDER BY UE.Id DESC) E
    OUTER APPLY (SELECT TOP 1 C.Id, C.Nome, C.UF FROM [dbo].[UsuarioCliente] UC INNER JOIN [dbo].[Cliente] C ON C.Id = UC.IdCliente
                 WHERE UC.IdUsuario = U.Id AND UC.Ativo = 1 ORDER BY UC.Id DESC) CL
    OUTER APPLY (SELECT MAX(CASE WHEN CH.DiaSemana = 1 THEN CH.HoraInicio END) AS HoraEntradaDomingo, MAX(CASE WHEN CH.DiaSemana = 1 THEN CH.HoraTermino END) AS HoraSaidaDomingo,
                        MAX(CASE WHEN CH.DiaSemana = 2 THEN CH.HoraInicio END) AS HoraEntradaSegunda, MAX(CASE WHEN CH.DiaSemana = 2 THEN CH.HoraTermino END) AS HoraSaidaSegunda,
                        MAX(CASE WHEN CH.DiaSemana = 3 THEN CH.HoraInicio END) AS HoraEntradaTerca, MAX(CASE WHEN CH.DiaSemana = 3 THEN CH.HoraTermino END) AS HoraSaidaTerca,
                        MAX(CASE WHEN CH.DiaSemana = 4 THEN CH.HoraInicio END) AS HoraEntradaQuarta, MAX(CASE WHEN CH.DiaSemana = 4 THEN CH.HoraTermino END) AS HoraSaidaQuarta,
                        MAX(CASE WHEN CH.DiaSemana = 5 THEN CH.HoraInicio END) AS HoraEntradaQuinta, MAX(CASE WHEN CH.DiaSemana = 5 THEN CH.HoraTermino END) AS HoraSaidaQuinta,
                        MAX(CASE WHEN CH.DiaSemana = 6 THEN CH.HoraInicio END) AS HoraEntradaSexta, MAX(CASE WHEN CH.DiaSemana = 6 THEN CH.HoraTermino END) AS HoraSaidaSexta,
                        MAX(CASE WHEN CH.DiaSemana = 7 THEN CH.HoraInicio END) AS HoraEntradaSabado, MAX(CASE WHEN CH.DiaSemana = 7 THEN CH.HoraTermino END) AS HoraSaidaSabado
                 FROM [dbo].[UsuarioCargaHoraria] CH
                 WHERE CH.IdUsuario = U.Id AND CH.Ativo = 1) H
    WHERE U.Id = @IdUsuario
END
